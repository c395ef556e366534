/*
 * Measures the spread of curve sets by tessellating each curve into points. Width is the spread
 * along a given direction, height is the spread along Z, and GetMinZ finds the lowest Z. Plain
 * Revit curves are wrapped so that both GetMinZ overloads share one loop.
 */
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
			// With no points, min stays MaxValue and max stays MinValue, so max - min overflows to
			// negative infinity rather than zero.
			double min = double.MaxValue;
			double max = double.MinValue;
            // Distances are measured to a plane through the origin whose normal is
            // wallLineDirection. Example: distances of 0.5 and 3.2 give a width of 2.7.
            using (Plane plane = Plane.CreateByNormalAndOrigin(wallLineDirection, XYZ.Zero)) {
				foreach(Curve curve in curves) {
					foreach (XYZ point in curve.Tessellate())
					{
						// Null tessellation points are skipped and do not affect the extent.
						if (point != null) {
							double distance = PlaneExtensions.SignedDistance(plane, point);
							min = Math.Min(min, distance);
							max = Math.Max(max, distance);
						}
					}
				}
				return max - min;
			}
		}

		public static double GetHeight(this IEnumerable<Curve> curveLoop)
		{
			if (curveLoop == null) {
				throw new ArgumentNullException("curveLoop");
			}
			double min = double.MaxValue;
			double max = double.MinValue;
            // The normal is BasisZ, so the result is the spread between the lowest and highest
            // points.
            using (Plane plane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero)) {
				foreach (Curve curve in curveLoop) {
					foreach (XYZ point in curve.Tessellate()) {
						if (point != null) {
							double distance = PlaneExtensions.SignedDistance(plane, point);
							min = Math.Min(min, distance);
							max = Math.Max(max, distance);
						}
					}
				}
				return max - min;
			}
		}

		public static double GetMinZ(this IEnumerable<Curve> curves)
		{
			if (curves == null) {
				throw new ArgumentNullException("curves");
			}
			// The Cast selects the ICurveWrapper overload below instead of recursing into this
			// one.
			return curves.Select((Curve c) => c.CreateWrapper()).Cast<ICurveWrapper>().GetMinZ();
		}

		public static double GetMinZ(this IEnumerable<ICurveWrapper> loop)
		{
			if (loop == null) {
				throw new ArgumentNullException("loop");
			}
			// An empty loop returns double.MaxValue.
			double minZ = double.MaxValue;
			foreach(ICurveWrapper curve in loop) {
				if (curve == null) {
					// A null curve raises NullVariableException here, while GetWidth and GetHeight
					// do not check their curves for null.
					throw new NullVariableException("curve");
				}
				foreach (XYZ point in curve.Tessellate()) {
					minZ = Math.Min(minZ, point.Z);
				}
			}
			return minZ;
		}
	}
}
