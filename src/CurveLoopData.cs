/*
 * Pairs a curve sequence with the planar face wrapper it belongs to. Both are required to be
 * non-null, and neither can change after construction. The sequence is stored by reference, so a
 * lazy enumerable is evaluated again each time Curves is enumerated.
 */
using Autodesk.Revit.DB;
using Brameria.Wrappers.Revit;
using System;
using System.Collections.Generic;

namespace Brameria
{
    public class CurveLoopData
    {
        public IEnumerable<Curve> Curves { get; }

        public IPlanarFaceWrapper PlanarFace { get; }

        public CurveLoopData(IEnumerable<Curve> curves, IPlanarFaceWrapper planarFace)
        {
            if (curves == null)
            {
                throw new ArgumentNullException(nameof(curves));
            }
            if (planarFace == null)
            {
                throw new ArgumentNullException(nameof(planarFace));
            }
            Curves = curves;
            PlanarFace = planarFace;
        }
    }
}
