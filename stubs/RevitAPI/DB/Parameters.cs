// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using System.Collections;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public class Parameter
    {
        private object value;

        internal Parameter(Element element, Definition definition, StorageType storageType, ElementId id)
        {
            Element = element;
            Definition = definition;
            StorageType = storageType;
            Id = id;
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public ElementId Id { get; }
        public bool IsReadOnly { get; set; }
        public bool HasValue { get; private set; }
        public bool IsShared => Definition is InternalDefinition { Guid: not null };
        public Guid GUID => (Definition as InternalDefinition)?.Guid ?? throw new Exceptions.InvalidOperationException("The parameter is not a shared parameter.");
        internal Guid? SharedGuid => (Definition as InternalDefinition)?.Guid;

        public string AsString() => StorageType == StorageType.String ? (string)value : null;
        public double AsDouble() => StorageType == StorageType.Double && value != null ? (double)value : 0;
        public int AsInteger() => StorageType == StorageType.Integer && value != null ? (int)value : 0;
        public ElementId AsElementId() => StorageType == StorageType.ElementId && value != null ? (ElementId)value : ElementId.InvalidElementId;
        /// <summary>
        /// Formats the raw stored value with invariant culture: a double in internal units with no
        /// unit symbol, and an ElementId by its ToString. Revit instead formats values with the
        /// document's units and shows an element id parameter as the element's name.
        /// </summary>
        public string AsValueString() => value switch { null => null, double d => d.ToString(CultureInfo.InvariantCulture), _ => value.ToString() };
        /// <summary>
        /// Throws NotSupportedException, while Revit returns the unit the parameter's value is
        /// expressed in.
        /// </summary>
        public ForgeTypeId GetUnitTypeId() => throw new NotSupportedException();

        public bool Set(string value) => Assign(StorageType.String, value);
        public bool Set(int value) => Assign(StorageType.Integer, value);
        public bool Set(double value) => Assign(StorageType.Double, value);
        public bool Set(ElementId value) => Assign(StorageType.ElementId, value ?? throw new ArgumentNullException(nameof(value)));

        private bool Assign(StorageType storageType, object newValue)
        {
            if (IsReadOnly) throw new Exceptions.InvalidOperationException("The parameter is read-only.");
            Element.Document?.CheckModifiable();
            if (storageType != StorageType) return false;
            var (oldValue, oldHasValue) = (value, HasValue);
            Store(newValue);
            Element.Document?.Journal(() => (value, HasValue) = (oldValue, oldHasValue));
            return true;
        }

        internal void Store(object newValue) => (value, HasValue) = (newValue, newValue != null);

        internal static StorageType StorageTypeOf(ForgeTypeId dataType) => dataType?.TypeId switch
        {
            null or "" => StorageType.None,
            var t when t.StartsWith("autodesk.spec:spec.string") => StorageType.String,
            var t when t.StartsWith("autodesk.spec:spec.int") || t.StartsWith("autodesk.spec:spec.bool") => StorageType.Integer,
            var t when t.StartsWith("autodesk.spec:spec.reference") || t.StartsWith("autodesk.spec.aec:material") => StorageType.ElementId,
            _ => StorageType.Double
        };

        public override string ToString() => $"{Definition?.Name} = {AsValueString()}";
    }

    public class ParameterSet : IEnumerable<Parameter>
    {
        private readonly List<Parameter> parameters;
        public ParameterSet() => parameters = new List<Parameter>();
        internal ParameterSet(IEnumerable<Parameter> parameters) => this.parameters = parameters.ToList();
        public int Size => parameters.Count;
        public bool IsEmpty => parameters.Count == 0;
        public IEnumerator<Parameter> GetEnumerator() => parameters.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Every member throws NotSupportedException and the constructor is private, so no family
    /// parameter can be read here; Revit provides them through the FamilyManager of a family
    /// document.
    /// </summary>
    public class FamilyParameter
    {
        private FamilyParameter() { }
        public string Formula => throw new NotSupportedException();
        public Definition Definition => throw new NotSupportedException();
        public StorageType StorageType => throw new NotSupportedException();
        public bool IsDeterminedByFormula => throw new NotSupportedException();
        public bool IsReporting => throw new NotSupportedException();
        public ParameterSet AssociatedParameters => throw new NotSupportedException();
    }

    /// <summary>
    /// Every member throws and no instance can be made, while Revit gives each family document a
    /// FamilyManager that edits its types, parameters and formulas.
    /// </summary>
    public class FamilyManager
    {
        private FamilyManager() { }
        public FamilyType CurrentType { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IEnumerable<FamilyParameter> Parameters => throw new NotSupportedException();
        public IEnumerable<FamilyType> Types => throw new NotSupportedException();
        public void AssociateElementParameterToFamilyParameter(Parameter elementParameter, FamilyParameter familyParameter) => throw new NotSupportedException();
        public void DeleteCurrentType() => throw new NotSupportedException();
        public FamilyParameter get_Parameter(string name) => throw new NotSupportedException();
        public FamilyParameter get_Parameter(BuiltInParameter parameterId) => throw new NotSupportedException();
        public void MakeNonReporting(FamilyParameter familyParameter) => throw new NotSupportedException();
        public void MakeReporting(FamilyParameter familyParameter) => throw new NotSupportedException();
        public FamilyType NewType(string typeName) => throw new NotSupportedException();
        public void RemoveParameter(FamilyParameter familyParameter) => throw new NotSupportedException();
        public void RenameCurrentType(string typeName) => throw new NotSupportedException();
        public void Set(FamilyParameter familyParameter, double value) => throw new NotSupportedException();
        public void Set(FamilyParameter familyParameter, int value) => throw new NotSupportedException();
        public void Set(FamilyParameter familyParameter, ElementId value) => throw new NotSupportedException();
        public void Set(FamilyParameter familyParameter, string value) => throw new NotSupportedException();
        public void SetFormula(FamilyParameter familyParameter, string formula) => throw new NotSupportedException();
    }

    public class FamilyType
    {
        private FamilyType() { }
        /// <summary>
        /// Throws, while Revit returns the family type's name.
        /// </summary>
        public string Name => throw new NotSupportedException();
    }

    public abstract class Definition
    {
        private protected Definition(string name, ForgeTypeId dataType) { Name = name; DataType = dataType ?? new ForgeTypeId(); }
        public string Name { get; }
        private protected ForgeTypeId DataType { get; }
        public ForgeTypeId GetDataType() => DataType;
        public abstract ForgeTypeId GetGroupTypeId();
        public override string ToString() => Name;
    }

    public class InternalDefinition : Definition
    {
        private ForgeTypeId groupTypeId = GroupTypeId.Data;
        internal InternalDefinition(string name, BuiltInParameter builtInParameter) : base(name, new ForgeTypeId()) => BuiltInParameter = builtInParameter;
        internal InternalDefinition(SharedParameterElement element, ExternalDefinition definition, ForgeTypeId groupTypeId) : base(definition.Name, definition.GetDataType())
        {
            Id = element.Id;
            Guid = definition.GUID;
            Visible = definition.Visible;
            this.groupTypeId = groupTypeId ?? GroupTypeId.Data;
        }
        public ElementId Id { get; } = ElementId.InvalidElementId;
        public BuiltInParameter BuiltInParameter { get; } = BuiltInParameter.INVALID;
        public bool Visible { get; } = true;
        internal Guid? Guid { get; }
        public override ForgeTypeId GetGroupTypeId() => groupTypeId;
        public void SetGroupTypeId(ForgeTypeId groupTypeId) => this.groupTypeId = groupTypeId ?? throw new ArgumentNullException(nameof(groupTypeId));
    }

    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(Guid guid, string name, ForgeTypeId dataType, bool visible, bool hideWhenNoValue) : base(name, dataType) =>
            (GUID, Visible, HideWhenNoValue) = (guid, visible, hideWhenNoValue);
        public Guid GUID { get; }
        public bool Visible { get; }
        public bool HideWhenNoValue { get; set; }
        public override ForgeTypeId GetGroupTypeId() => GroupTypeId.Data;
    }

    public class Definitions : IEnumerable<Definition>
    {
        private readonly List<Definition> definitions = new();
        internal void Add(Definition definition) => definitions.Add(definition);
        public IEnumerator<Definition> GetEnumerator() => definitions.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(string name) => Name = name;
        public string Name { get; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        private readonly List<DefinitionGroup> groups = new();
        internal void Add(DefinitionGroup group) => groups.Add(group);
        public IEnumerator<DefinitionGroup> GetEnumerator() => groups.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // Revit's shared parameter text file: tab-separated "*GROUP"/"*PARAM" headers naming the columns of the "GROUP"/"PARAM" lines.
    public class DefinitionFile
    {
        private DefinitionFile(string filename) => Filename = filename;
        public string Filename { get; }
        public DefinitionGroups Groups { get; } = new DefinitionGroups();

        internal static DefinitionFile Read(string filename)
        {
            var file = new DefinitionFile(filename);
            var headers = new Dictionary<string, string[]>();
            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (var line in File.ReadAllLines(filename))
            {
                var cells = line.Split('\t');
                if (line.StartsWith('#') || cells.Length < 2) continue;
                if (cells[0].StartsWith('*')) { headers[cells[0][1..]] = cells; continue; }
                if (!headers.TryGetValue(cells[0], out var header)) continue;
                string Cell(string column) { var i = Array.IndexOf(header, column); return i > 0 && i < cells.Length ? cells[i] : ""; }
                if (cells[0] == "GROUP")
                {
                    var group = new DefinitionGroup(Cell("NAME"));
                    groups[Cell("ID")] = group;
                    file.Groups.Add(group);
                }
                else if (cells[0] == "PARAM" && groups.TryGetValue(Cell("GROUP"), out var owner))
                {
                    owner.Definitions.Add(new ExternalDefinition(Guid.Parse(Cell("GUID")), Cell("NAME"), SpecOf(Cell("DATATYPE")), Cell("VISIBLE") != "0", Cell("HIDEWHENNOVALUE") == "1"));
                }
            }
            return file;
        }

        private static ForgeTypeId SpecOf(string dataType) => dataType switch
        {
            "TEXT" or "URL" or "MULTILINETEXT" => SpecTypeId.String.Text,
            "INTEGER" => SpecTypeId.Int.Integer,
            "YESNO" => SpecTypeId.Boolean.YesNo,
            "NUMBER" => SpecTypeId.Number,
            "LENGTH" => SpecTypeId.Length,
            "AREA" => SpecTypeId.Area,
            "VOLUME" => SpecTypeId.Volume,
            "ANGLE" => SpecTypeId.Angle,
            "HVAC_POWER" => SpecTypeId.HvacPower,
            "HVAC_AIR_FLOW" => SpecTypeId.AirFlow,
            "MATERIAL" => new ForgeTypeId("autodesk.spec.aec:material-1.0.0"),
            _ => new ForgeTypeId($"autodesk.spec.aec:{dataType.ToLowerInvariant()}-2.0.0")
        };
    }

    public abstract class Binding { }

    public abstract class ElementBinding : Binding
    {
        private protected ElementBinding(CategorySet categories) => Categories = categories ?? new CategorySet();
        public CategorySet Categories { get; set; }
    }

    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding() : base(null) { }
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    public class TypeBinding : ElementBinding
    {
        public TypeBinding() : base(null) { }
        public TypeBinding(CategorySet categories) : base(categories) { }
    }

    public class BindingMap : IEnumerable
    {
        private readonly Document document;
        private readonly List<(InternalDefinition Definition, Binding Binding)> entries = new();
        internal BindingMap(Document document) => this.document = document;
        internal IEnumerable<(InternalDefinition Definition, Binding Binding)> Entries => entries.ToList();

        public int Size => entries.Count;
        public bool IsEmpty => entries.Count == 0;
        public bool Contains(Definition key) => IndexOf(Resolve(key, false)) >= 0;
        public Binding get_Item(Definition key) => IndexOf(Resolve(key, false)) is var i and >= 0 ? entries[i].Binding : null;

        public bool Insert(Definition key, Binding item, ForgeTypeId groupTypeId)
        {
            var definition = Resolve(key ?? throw new ArgumentNullException(nameof(key)), true, groupTypeId);
            if (item == null) throw new ArgumentNullException(nameof(item));
            if (definition == null || IndexOf(definition) >= 0) return false;
            if (groupTypeId != null) definition.SetGroupTypeId(groupTypeId);
            entries.Add((definition, item));
            document.Journal(() => entries.RemoveAll(e => e.Definition == definition));
            return true;
        }

        public bool ReInsert(Definition key, Binding item, ForgeTypeId groupTypeId)
        {
            var definition = Resolve(key ?? throw new ArgumentNullException(nameof(key)), true, groupTypeId);
            if (item == null) throw new ArgumentNullException(nameof(item));
            if (definition == null) return false;
            var index = IndexOf(definition);
            if (index < 0) return Insert(definition, item, groupTypeId);
            var (old, oldGroup) = (entries[index], definition.GetGroupTypeId());
            entries[index] = (definition, item);
            if (groupTypeId != null) definition.SetGroupTypeId(groupTypeId);
            document.Journal(() => { entries[entries.FindIndex(e => e.Definition == definition)] = old; definition.SetGroupTypeId(oldGroup); });
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(entries.ToList());
        public IEnumerator GetEnumerator() => entries.Select(e => e.Binding).GetEnumerator();

        private int IndexOf(InternalDefinition definition) => definition == null ? -1 : entries.FindIndex(e => e.Definition == definition);

        private InternalDefinition Resolve(Definition key, bool create, ForgeTypeId groupTypeId = null)
        {
            if (key is InternalDefinition internalDefinition) return internalDefinition;
            if (key is not ExternalDefinition external) return null;
            var element = SharedParameterElement.Lookup(document, external.GUID);
            if (element == null && create)
            {
                element = document.Add(new SharedParameterElement { Name = external.Name, GuidValue = external.GUID });
                element.Definition = new InternalDefinition(element, external, groupTypeId);
            }
            return element?.GetDefinition();
        }
    }

    public class DefinitionBindingMapIterator
    {
        private readonly List<(InternalDefinition Definition, Binding Binding)> entries;
        private int index = -1;
        internal DefinitionBindingMapIterator(List<(InternalDefinition, Binding)> entries) => this.entries = entries;
        public bool MoveNext() => ++index < entries.Count;
        public void Reset() => index = -1;
        public InternalDefinition Key => entries[index].Definition;
        public Binding Current => entries[index].Binding;
    }

    public enum StorageType { None, Integer, Double, String, ElementId }

    public class ThermalProperties
    {
        public double Absorptance { get; set; } = 0.7;
        public double HeatTransferCoefficient { get; set; }
        public int Roughness { get; set; } = 3;
        public double ThermalResistance { get; set; }
    }

    public class FamilyThermalProperties
    {
        public double HeatTransferCoefficient { get; set; }
        public double SolarHeatGainCoefficient { get; set; }
        public double ThermalResistance { get; set; }
        public double VisualLightTransmittance { get; set; }
    }
}
