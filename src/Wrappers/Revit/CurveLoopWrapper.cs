/*
 * Wraps a Revit CurveLoop so it can be enumerated as ICurveWrapper values and queried for its
 * plane and rectangle measurements, with each call delegating to the wrapped loop.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace Brameria.Wrappers.Revit
{
    internal class CurveLoopWrapper : ICurveLoopWrapper
    {
        public CurveLoop CurveLoop { get; }

        public CurveLoopWrapper(CurveLoop curveLoop)
        {
            CurveLoop = curveLoop ?? throw new ArgumentNullException(nameof(curveLoop));
        }

        public bool HasPlane() => CurveLoop.HasPlane();

        public IEnumerator<ICurveWrapper> GetEnumerator()
        {
            // Each curve is wrapped lazily as the enumerator advances. Cast throws
            // InvalidCastException at that point if CreateWrapper returns something that is not an
            // ICurveWrapper, and every enumeration builds fresh wrappers.
            return CurveLoop.Select(c => c.CreateWrapper()).Cast<ICurveWrapper>().GetEnumerator();
        }

        public bool IsRectangular(Plane plane) => CurveLoop.IsRectangular(plane);

        /// <summary>
        /// The non-generic enumerator reuses the generic one, so both yield the same kind of
        /// wrappers.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public Plane GetPlane() => CurveLoop.GetPlane();

        /// <summary>
        /// Height and width are measured relative to the given plane, which must not be null.
        /// </summary>
        public double GetRectangularHeight(Plane plane)
        {
            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }

            return CurveLoop.GetRectangularHeight(plane);
        }

        public double GetRectangularWidth(Plane plane)
        {
            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }

            return CurveLoop.GetRectangularWidth(plane);
        }
    }
}
