/*
 * Exposes a Revit EnergyAnalysisSurface through IEnergyAnalysisSurfaceWrapper and passes its
 * descriptive and geometric properties through unchanged on every read. Related objects come back
 * wrapped. The surface's own analytical space and its adjacent one each get a new
 * EnergyAnalysisSpaceWrapper, or null when Revit returns none. Openings are wrapped lazily as the
 * sequence is enumerated. Only the first polyloop of the surface is offered.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;

namespace Brameria.Wrappers.Revit
{
    public class EnergyAnalysisSurfaceWrapper : ElementWrapper, IEnergyAnalysisSurfaceWrapper
    {
        #region Properties
        public EnergyAnalysisSurface EnergyAnalysisSurface { get; }
        public string CADObjectUniqueId => EnergyAnalysisSurface.CADObjectUniqueId;
        public string OriginatingElementDescription => EnergyAnalysisSurface.OriginatingElementDescription;
        public EnergyAnalysisSurfaceType SurfaceType => EnergyAnalysisSurface.SurfaceType;
        public double Azimuth => EnergyAnalysisSurface.Azimuth;
        public double Tilt => EnergyAnalysisSurface.Tilt;
        public double Height => EnergyAnalysisSurface.Height;
        public double Width => EnergyAnalysisSurface.Width;
        public XYZ Corner => EnergyAnalysisSurface.Corner;
        public string SurfaceName => EnergyAnalysisSurface.SurfaceName;
        public string SurfaceId => EnergyAnalysisSurface.SurfaceId;
        #endregion

        public EnergyAnalysisSurfaceWrapper(EnergyAnalysisSurface energyAnalysisSurface) : base(energyAnalysisSurface)
        {
            EnergyAnalysisSurface = energyAnalysisSurface;
        }

        public IEnergyAnalysisSpaceWrapper GetAnalyticalSpace()
        {
            EnergyAnalysisSpace energyAnalysisSpace = EnergyAnalysisSurface.GetAnalyticalSpace();

            // A null space is passed back as null instead of being wrapped, so callers test the
            // result for null rather than getting a wrapper around nothing.
            return energyAnalysisSpace == null ? null : new EnergyAnalysisSpaceWrapper(energyAnalysisSpace);
        }

        public IEnergyAnalysisSpaceWrapper GetAdjacentAnalyticalSpace()
        {
            EnergyAnalysisSpace energyAnalysisSpace = EnergyAnalysisSurface.GetAdjacentAnalyticalSpace();

            // Same null handling as GetAnalyticalSpace: when Revit has no adjacent space, the
            // caller receives null.
            return energyAnalysisSpace == null ? null : new EnergyAnalysisSpaceWrapper(energyAnalysisSpace);
        }

        /// <summary>
        /// Takes index 0 of GetPolyloops and returns null for an empty list. If Revit reports two
        /// loops, only the first is returned and the second is not reachable through this method.
        /// </summary>
        public Polyloop GetPolyloop()
        {
            IList<Polyloop> polyloops = EnergyAnalysisSurface.GetPolyloops();

            if (polyloops.Count > 0)
            {
                return polyloops[0];
            }

            return null;
        }

        /// <summary>
        /// The Select is deferred, so each enumeration creates new EnergyAnalysisOpeningWrapper
        /// objects. Wrappers from two passes are therefore distinct instances.
        /// </summary>
        public IEnumerable<EnergyAnalysisOpeningWrapper> GetAnalyticalOpenings() => 
            EnergyAnalysisSurface.GetAnalyticalOpenings()
                .Select(o => new EnergyAnalysisOpeningWrapper(o));
    }
}
