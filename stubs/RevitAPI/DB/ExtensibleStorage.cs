// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using RevitArgumentException = Autodesk.Revit.Exceptions.ArgumentException;
using RevitInvalidOperationException = Autodesk.Revit.Exceptions.InvalidOperationException;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class DataStorage : Element
    {
        public static DataStorage Create(Document document)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            document.CheckModifiable();
            return document.Add(new DataStorage());
        }
    }

    public enum AccessLevel { Public, Vendor, Application }

    public enum ContainerType { Simple, Array, Map }

    public class Schema
    {
        private static readonly Dictionary<Guid, Schema> Registry = new();
        private readonly List<Field> fields;

        private Schema(SchemaBuilder builder)
        {
            GUID = builder.Guid;
            SchemaName = builder.SchemaName;
            VendorId = builder.VendorId;
            Documentation = builder.Documentation;
            ReadAccessLevel = builder.ReadAccessLevel;
            WriteAccessLevel = builder.WriteAccessLevel;
            fields = builder.Fields.Select(f => new Field(this, f)).ToList();
        }

        public Guid GUID { get; }
        public string SchemaName { get; }
        public string VendorId { get; }
        public string Documentation { get; }
        public AccessLevel ReadAccessLevel { get; }
        public AccessLevel WriteAccessLevel { get; }

        public Field GetField(string fieldName) => fields.FirstOrDefault(f => f.FieldName == fieldName);
        public IList<Field> ListFields() => fields.ToList();

        public static Schema Lookup(Guid guid)
        {
            lock (Registry) return Registry.GetValueOrDefault(guid);
        }

        internal static Schema Register(SchemaBuilder builder)
        {
            lock (Registry)
            {
                // A second Finish with a GUID that is already registered returns the first schema
                // and discards this builder's name, fields and access levels, whereas Revit
                // refuses to create a second schema for a GUID already present in the session.
                if (!Registry.TryGetValue(builder.Guid, out var schema)) Registry[builder.Guid] = schema = new Schema(builder);
                return schema;
            }
        }
    }

    public class SchemaBuilder
    {
        internal readonly List<FieldBuilder> Fields = new();

        public SchemaBuilder(Guid guid) => Guid = guid != Guid.Empty ? guid : throw new RevitArgumentException("The schema GUID must not be empty.");

        internal Guid Guid { get; }
        internal string SchemaName { get; private set; }
        internal string VendorId { get; private set; }
        internal string Documentation { get; private set; }
        internal AccessLevel ReadAccessLevel { get; private set; }
        internal AccessLevel WriteAccessLevel { get; private set; }

        public SchemaBuilder SetSchemaName(string schemaName)
        {
            if (string.IsNullOrEmpty(schemaName) || !char.IsLetter(schemaName[0]) || !schemaName.All(c => char.IsLetterOrDigit(c) || c == '_'))
                throw new RevitArgumentException($"'{schemaName}' is not a valid schema name.");
            SchemaName = schemaName;
            return this;
        }

        public SchemaBuilder SetVendorId(string vendorId) { VendorId = vendorId; return this; }
        public SchemaBuilder SetDocumentation(string documentation) { Documentation = documentation; return this; }
        public SchemaBuilder SetReadAccessLevel(AccessLevel accessLevel) { ReadAccessLevel = accessLevel; return this; }
        public SchemaBuilder SetWriteAccessLevel(AccessLevel accessLevel) { WriteAccessLevel = accessLevel; return this; }

        public FieldBuilder AddSimpleField(string fieldName, Type fieldType) => AddField(fieldName, fieldType, ContainerType.Simple);
        /// <summary>
        /// Only simple and array fields can be added here, so ContainerType.Map never occurs on a
        /// Field; Revit's SchemaBuilder also offers AddMapField for map fields.
        /// </summary>
        public FieldBuilder AddArrayField(string fieldName, Type fieldType) => AddField(fieldName, fieldType, ContainerType.Array);

        private FieldBuilder AddField(string fieldName, Type fieldType, ContainerType containerType)
        {
            if (fieldType == null) throw new ArgumentNullException(nameof(fieldType));
            if (string.IsNullOrEmpty(fieldName) || Fields.Any(f => f.FieldName == fieldName))
                throw new RevitArgumentException($"'{fieldName}' is not a valid field name or is already used in this schema.");
            var field = new FieldBuilder(fieldName, fieldType, containerType);
            Fields.Add(field);
            return field;
        }

        public Schema Finish()
        {
            if (SchemaName == null) throw new RevitInvalidOperationException("The schema name must be set before the schema is finished.");
            if ((ReadAccessLevel == AccessLevel.Vendor || WriteAccessLevel == AccessLevel.Vendor) && string.IsNullOrEmpty(VendorId))
                throw new RevitInvalidOperationException("A vendor id must be set for vendor access.");
            return Schema.Register(this);
        }
    }

    public class FieldBuilder
    {
        internal FieldBuilder(string fieldName, Type valueType, ContainerType containerType) =>
            (FieldName, ValueType, ContainerType) = (fieldName, valueType, containerType);

        internal string FieldName { get; }
        internal Type ValueType { get; }
        internal ContainerType ContainerType { get; }
        internal string Documentation { get; private set; }

        public FieldBuilder SetDocumentation(string documentation) { Documentation = documentation; return this; }
    }

    public class Field
    {
        internal Field(Schema schema, FieldBuilder builder) =>
            (Schema, FieldName, ValueType, ContainerType, Documentation) = (schema, builder.FieldName, builder.ValueType, builder.ContainerType, builder.Documentation);

        public Schema Schema { get; }
        public string FieldName { get; }
        public Type ValueType { get; }
        public ContainerType ContainerType { get; }
        public string Documentation { get; }

        internal Type StoredType => ContainerType == ContainerType.Array ? typeof(IList<>).MakeGenericType(ValueType) : ValueType;
    }

    public class Entity
    {
        private readonly Dictionary<string, object> values = new();

        public Entity() { }
        public Entity(Schema schema) => Schema = schema ?? throw new ArgumentNullException(nameof(schema));
        public Entity(Guid schemaGuid) : this(Schema.Lookup(schemaGuid) ?? throw new RevitArgumentException($"No schema with GUID {schemaGuid}.")) { }

        public Schema Schema { get; }
        public Guid SchemaGUID => Schema?.GUID ?? Guid.Empty;
        public bool IsValid() => Schema != null;

        internal Entity Clone()
        {
            var clone = Schema == null ? new Entity() : new Entity(Schema);
            foreach (var field in Schema?.ListFields() ?? new List<Field>())
                if (values.TryGetValue(field.FieldName, out var value)) clone.values[field.FieldName] = Copy(field, value);
            return clone;
        }

        public T Get<T>(string fieldName) => Get<T>(FieldOf(fieldName));

        public T Get<T>(string fieldName, ForgeTypeId unitTypeId)
        {
            var value = Get<T>(fieldName);
            return value is double d ? (T)(object)UnitUtils.ConvertFromInternalUnits(d, unitTypeId) : value;
        }

        public T Get<T>(Field field)
        {
            Check<T>(field);
            if (values.TryGetValue(field.FieldName, out var value)) return (T)Copy(field, value);
            if (field.ContainerType == ContainerType.Array) return (T)Activator.CreateInstance(typeof(List<>).MakeGenericType(field.ValueType));
            return typeof(T) == typeof(string) ? (T)(object)string.Empty : default;
        }

        public void Set<T>(string fieldName, T value) => Set(FieldOf(fieldName), value);

        /// <summary>
        /// Neither Set nor Get here checks the schema's ReadAccessLevel or WriteAccessLevel, so any
        /// caller can read and write any entity; Revit refuses access to Vendor or Application
        /// schemas from an add-in whose vendor or application id does not match.
        /// </summary>
        public void Set<T>(Field field, T value)
        {
            Check<T>(field);
            if (value == null) throw new ArgumentNullException(nameof(value));
            values[field.FieldName] = Copy(field, value);
        }

        private Field FieldOf(string fieldName)
        {
            if (!IsValid()) throw new RevitInvalidOperationException("The entity is not valid.");
            return Schema.GetField(fieldName) ?? throw new RevitArgumentException($"The schema {Schema.SchemaName} has no field '{fieldName}'.");
        }

        private void Check<T>(Field field)
        {
            if (field == null) throw new ArgumentNullException(nameof(field));
            if (!IsValid()) throw new RevitInvalidOperationException("The entity is not valid.");
            if (field.Schema != Schema) throw new RevitArgumentException($"The field '{field.FieldName}' does not belong to the schema of this entity.");
            if (typeof(T) != field.StoredType) throw new RevitArgumentException($"The field '{field.FieldName}' holds {field.StoredType.Name}, not {typeof(T).Name}.");
        }

        private static object Copy(Field field, object value) =>
            field.ContainerType == ContainerType.Array ? Activator.CreateInstance(typeof(List<>).MakeGenericType(field.ValueType), value) : value;
    }
}
