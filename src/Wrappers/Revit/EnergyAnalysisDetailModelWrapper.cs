/*
 * Wraps Revit's energy analysis detail model, exposing its export category and wrapping the
 * openings, spaces and surfaces it returns. Openings are copied into a list at call time. The
 * other three results are lazy Select sequences that create new wrappers on each enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Analysis;

namespace Brameria.Wrappers.Revit
{
	internal class EnergyAnalysisDetailModelWrapper : ElementWrapper, IEnergyAnalysisDetailModelWrapper
	{
		public EnergyAnalysisDetailModel EnergyAnalysisDetailModel { get; }


		public EnergyAnalysisDetailModelWrapper(EnergyAnalysisDetailModel energyAnalysisDetailModel) : base(
			energyAnalysisDetailModel)
		{
			EnergyAnalysisDetailModel = energyAnalysisDetailModel;
		}

        public Autodesk.Revit.DB.ElementId ExportCategory { get { return EnergyAnalysisDetailModel.ExportCategory; } set { EnergyAnalysisDetailModel.ExportCategory = value; } }

		public IList<IEnergyAnalysisOpeningWrapper> GetAnalyticalOpenings()
		{
            // The Cast step is needed because a List of EnergyAnalysisOpeningWrapper cannot be
            // returned directly as an IList of the interface type.
            return EnergyAnalysisDetailModel.GetAnalyticalOpenings().Select(o => new EnergyAnalysisOpeningWrapper(o)).Cast<IEnergyAnalysisOpeningWrapper>().ToList();
		}

		public IEnumerable<IEnergyAnalysisSurfaceWrapper> GetAnalyticalShadingSurfaces()
		{
			return EnergyAnalysisDetailModel.GetAnalyticalShadingSurfaces()
				.Select(s => new EnergyAnalysisSurfaceWrapper(s));
		}

		public IEnumerable<IEnergyAnalysisSpaceWrapper> GetAnalyticalSpaces()
		{
			return EnergyAnalysisDetailModel.GetAnalyticalSpaces().Select(s => new EnergyAnalysisSpaceWrapper(s));
		}

		public IEnumerable<IEnergyAnalysisSurfaceWrapper> GetAnalyticalSurfaces()
		{
			return EnergyAnalysisDetailModel.GetAnalyticalSurfaces()
				.Select(s => new EnergyAnalysisSurfaceWrapper(s));
		}
	}
}
