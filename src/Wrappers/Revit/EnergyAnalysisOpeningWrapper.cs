/*
 * Wraps an EnergyAnalysisOpening, reading its geometry, naming and gbXML type fields directly from
 * Revit, and reduces its polyloops to a single one.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;

namespace Brameria.Wrappers.Revit
{
	public class EnergyAnalysisOpeningWrapper : ElementWrapper, IEnergyAnalysisOpeningWrapper
	{
		public string CADObjectUniqueId { get { return EnergyAnalysisOpening.CADObjectUniqueId; } }

        public XYZ Corner { get { return EnergyAnalysisOpening.Corner; } }

        public EnergyAnalysisOpening EnergyAnalysisOpening { get; }

        public double Height { get { return EnergyAnalysisOpening.Height; } }

        public string OpeningId { get { return EnergyAnalysisOpening.OpeningId; } }

        public string OpeningName { get { return EnergyAnalysisOpening.OpeningName; } }

        public EnergyAnalysisOpeningType OpeningType { get { return EnergyAnalysisOpening.OpeningType; } }

        public string OriginatingElementDescription { get { return EnergyAnalysisOpening.OriginatingElementDescription; } }

        public gbXMLOpeningType Type { get { return EnergyAnalysisOpening.Type; } }

        public double Width { get { return EnergyAnalysisOpening.Width; } }

		public EnergyAnalysisOpeningWrapper(EnergyAnalysisOpening energyAnalysisOpening) : base(
			energyAnalysisOpening)
		{
			EnergyAnalysisOpening = energyAnalysisOpening;
		}

		/// <summary>
		/// Only the first polyloop is returned, and an opening with none gives null, so callers
		/// must check. Any extra loops are dropped: with three loops, only index 0 comes back.
		/// </summary>
		public Polyloop GetPolyloop()
		{
			var polyloops = EnergyAnalysisOpening.GetPolyloops();

			if (polyloops.Count == 0)
				return null;

			return polyloops[0];
		}
	}
}
