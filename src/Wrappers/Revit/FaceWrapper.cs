/*
 * Wraps a Revit Face as a GeometryObjectWrapper. Area, edge loops, reference and edges as curve
 * loops are forwarded from the face on each access.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FaceWrapper : GeometryObjectWrapper, IFaceWrapper
    {
        public double Area => Face.Area;
        public Face Face { get; }
        public EdgeArrayArray EdgeLoops => Face.EdgeLoops;
        public Reference Reference => Face.Reference;

        public FaceWrapper(Face face) : base(face)
        {
            Face = face;
        }

        public IEnumerable<CurveLoop> GetEdgesAsCurveLoops() => Face.GetEdgesAsCurveLoops();
    }
}
