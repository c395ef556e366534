/*
 * Read-write energy settings that steer how the analytical model is built: the envelope
 * determination method, the building type, the export category and the export complexity.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;

namespace Brameria.Wrappers.Revit
{
    public interface IEnergyDataSettingsWrapper : IElementWrapper
    {
        gbXMLExportBuildingEnvelope BuildingEnvelopeDeterminationMethod { get; set; }
        gbXMLBuildingType BuildingType { get; set; }
        ElementId ExportCategory { get; set; }
        gbXMLExportComplexity ExportComplexity { get; set; }
    }
}
