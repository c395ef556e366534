/*
 * Energy analysis model element from which the analytical spaces, surfaces, shading surfaces and
 * openings are read; openings come back as a list and the others as enumerables.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IEnergyAnalysisDetailModelWrapper : IElementWrapper
    {
        ElementId ExportCategory { get; set; }
        IEnumerable<IEnergyAnalysisSpaceWrapper> GetAnalyticalSpaces();
        IEnumerable<IEnergyAnalysisSurfaceWrapper> GetAnalyticalSurfaces();
        IEnumerable<IEnergyAnalysisSurfaceWrapper> GetAnalyticalShadingSurfaces();
        IList<IEnergyAnalysisOpeningWrapper> GetAnalyticalOpenings();
    }
}
