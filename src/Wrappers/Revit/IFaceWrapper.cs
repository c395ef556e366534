/*
 * Face geometry that exposes its area, its edge loops, its Reference, and its edges converted to
 * curve loops.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IFaceWrapper : IGeometryObjectWrapper
    {
        double Area { get; }
        EdgeArrayArray EdgeLoops { get; }
        Reference Reference { get; }
        IEnumerable<CurveLoop> GetEdgesAsCurveLoops();
    }
}
