/*
 * Holds a non-null Revit Curve and forwards end-point, tessellation and graphics-style queries to
 * it unchanged.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    internal class CurveWrapper : ICurveWrapper
    {
        public Curve Curve { get; }

        public ElementId GraphicsStyleId => Curve.GraphicsStyleId;

        public CurveWrapper(Curve curve)
        {
            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            Curve = curve;
        }

        /// <summary>
        /// Revit numbers the ends of a bound curve 0 and 1.
        /// </summary>
        public XYZ GetEndPoint(int index) => Curve.GetEndPoint(index);

        public IList<XYZ> Tessellate() => Curve.Tessellate();
    }
}
