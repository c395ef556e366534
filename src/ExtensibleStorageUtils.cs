/*
 * Sets up the export-selection schema: anyone may read its entities, but only the vendor id set
 * here may write them. The vendor id must be set, as below, for Vendor write access to apply.
 */
using System;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Brameria;

internal static class ExtensibleStorageUtils
{
    private const string VENDOR_ID = "Brameria";

    public static void SetSchemaAccess(SchemaBuilder schemaBuilder)
    {
        if (schemaBuilder == null)
        {
            throw new ArgumentNullException(nameof(schemaBuilder));
        }

        schemaBuilder.SetReadAccessLevel(AccessLevel.Public);
        schemaBuilder.SetWriteAccessLevel(AccessLevel.Vendor);
        schemaBuilder.SetVendorId(VENDOR_ID);
        schemaBuilder.SetSchemaName("PleiadesExportSelection");
    }
}
