using Autodesk.Revit.DB;
using Brameria.Exceptions;
using Brameria.Wrappers.Revit;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brameria
{
    public static class CurveEnumerableExtensions
	{
		public static double GetWidth(this IEnumerable<Curve> curves, XYZ wallLineDirection)
		{
			if (curves == null) {
				throw new ArgumentNullException("curves");
			}
			if (wallLineDirection == null) {
				throw new ArgumentNullException("wallLineDirection");
			}
			double num = double.MaxValue;
			double num2 = double.MinValue;
            using (Plane plane = Plane.CreateByNormalAndOrigin(wallLineDirection, XYZ.Zero)) {
				foreach(Curve curve in curves) {
					foreach (XYZ xYZ in curve.Tessellate())
					{
						if (xYZ != null) {
							double num3 = PlaneExtensions.SignedDistance(plane, xYZ);
							num = Math.Min(num, num3);
							num2 = Math.Max(num2, num3);
						}
					}
				}
				return num2 - num;
			}
		}

		public static double GetHeight(this IEnumerable<Curve> curveLoop)
		{
			if (curveLoop == null) {
				throw new ArgumentNullException("curveLoop");
			}
			double num = double.MaxValue;
			double num2 = double.MinValue;
            using (Plane plane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero)) {
				foreach (Curve curve in curveLoop) {
					foreach (XYZ xYZ in curve.Tessellate()) {
						if (xYZ != null) {
							double num3 = PlaneExtensions.SignedDistance(plane, xYZ);
							num = Math.Min(num, num3);
							num2 = Math.Max(num2, num3);
						}
					}
				}
				return num2 - num;
			}
		}

		public static double GetMinZ(this IEnumerable<Curve> curves)
		{
			if (curves == null) {
				throw new ArgumentNullException("curves");
			}
			return curves.Select((Curve c) => c.CreateWrapper()).Cast<ICurveWrapper>().GetMinZ();
		}

		public static double GetMinZ(this IEnumerable<ICurveWrapper> loop)
		{
			if (loop == null) {
				throw new ArgumentNullException("loop");
			}
			double num = double.MaxValue;
			foreach(ICurveWrapper curve in loop) {
				if (curve == null) {
					throw new NullVariableException("curve");
				}
				foreach (XYZ xYZ in curve.Tessellate()) {
					num = Math.Min(num, xYZ.Z);
				}
			}
			return num;
		}
	}
}
