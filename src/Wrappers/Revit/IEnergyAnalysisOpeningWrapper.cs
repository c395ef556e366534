/*
 * Analytical opening from the energy model, with its name, size, corner point, gbXML opening type,
 * identifiers and the polyloop that outlines it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;

namespace Brameria.Wrappers.Revit
{
    public interface IEnergyAnalysisOpeningWrapper : IElementWrapper
    {
        string OpeningName { get; }
        double Height { get; }
        double Width { get; }
        XYZ Corner { get; }
        string OpeningId { get; }
        string CADObjectUniqueId { get; }
        gbXMLOpeningType Type { get; }
        string OriginatingElementDescription { get; }
        Polyloop GetPolyloop();
    }
}
