/*
 * Supplies the extensible-storage schema holding two ElementId arrays, for room ids and element
 * type ids. The schema is cached in a static field on first access: Schema.Lookup reuses a schema
 * already registered under the GUID, and only when none exists is a new one built with the two
 * field names below. Callers read and write entity fields through the same constants.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System;

namespace Brameria;

public static class SchemaManager
{
    private static Schema schema = null;

    public static Schema Schema
    {
        get
        {
            if (schema == null)
            {
                var guid = new Guid("B7DBE430-0C80-4118-B4B9-65B939C71784");

                schema = Schema.Lookup(guid);

                // Reusing the registered schema avoids building a second schema with the same
                // GUID.
                if (schema != null)
                {
                    return schema;
                }

                var schemaBuilder = new SchemaBuilder(guid);

                ExtensibleStorageUtils.SetSchemaAccess(schemaBuilder);

                schemaBuilder
                    .AddArrayField(FIELD_NAME_ROOM_IDS, typeof(ElementId))
                    .SetDocumentation("List of room ids.");

                schemaBuilder
                    .AddArrayField(FIELD_NAME_ELEMENT_TYPE_IDS, typeof(ElementId))
                    .SetDocumentation("List of element type ids.");

                schema = schemaBuilder.Finish();
            }

            return schema;
        }
    }

    public const string FIELD_NAME_ROOM_IDS = "RoomIds";

    public const string FIELD_NAME_ELEMENT_TYPE_IDS = "ElementTypeIds";
}
