/*
 * Wraps a Revit Ellipse as a curve, reading its normal and center from Revit on each access.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
	internal class EllipseWrapper : CurveWrapper, IEllipseWrapper
	{
		public Ellipse Ellipse { get; }
        public XYZ Normal => Ellipse.Normal;
        public XYZ Center => Ellipse.Center;

		public EllipseWrapper(Ellipse ellipse) : base(ellipse)
		{
			Ellipse = ellipse;
		}
	}
}
