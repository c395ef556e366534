/*
 * Analytical surface contract covering orientation through azimuth and tilt, size, surface type
 * and identifiers, plus links to the spaces on each side and to its openings.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IEnergyAnalysisSurfaceWrapper : IElementWrapper
    {
        double Azimuth { get; }
        string CADObjectUniqueId { get; }
        XYZ Corner { get; }
        double Height { get; }
        string OriginatingElementDescription { get; }
        string SurfaceId { get; }
        string SurfaceName { get; }
        EnergyAnalysisSurfaceType SurfaceType { get; }
        double Tilt { get; }
        double Width { get; }
        IEnergyAnalysisSpaceWrapper GetAdjacentAnalyticalSpace();
        /// <summary>
        /// Returns the concrete EnergyAnalysisOpeningWrapper type, whereas the detail model's
        /// GetAnalyticalOpenings returns the interface type.
        /// </summary>
        IEnumerable<EnergyAnalysisOpeningWrapper> GetAnalyticalOpenings();
        IEnergyAnalysisSpaceWrapper GetAnalyticalSpace();
        Polyloop GetPolyloop();
    }
}
