/*
 * Turns each edge loop of a planar face into a Clipper integer path by tessellating every curve
 * and keeping only model X and Y. Coordinates are scaled by precision and rounded, so with
 * precision 1000 an X of 1.23456 becomes 1235. The result holds one path per loop, in the order
 * the face returns them.
 */
using Autodesk.Revit.DB;
using Clipper2Lib;
using Brameria.Wrappers.Revit;
using System;
using System.Linq;
using ClipperPath64 = Clipper2Lib.Path64;
using ClipperPaths64 = Clipper2Lib.Paths64;
using ClipperPoint64 = Clipper2Lib.Point64;

namespace Brameria;
public static class PlanarFaceExtensions
{
    public static ClipperPaths64 GetPolygons(this IPlanarFaceWrapper planarFace, double precision)
    {
        if (planarFace == null)
        {
            throw new ArgumentNullException(nameof(planarFace));
        }

        if (precision <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(precision));
        }

        var clipperPaths = new ClipperPaths64();

        foreach (var curveLoop in planarFace.GetEdgesAsCurveLoops())
        {
            var clipperPath = new ClipperPath64();

            foreach (var curve in curveLoop)
            {
                var vertices = curve.Tessellate();

                // The last tessellated point of a curve is the first point of the next curve in
                // the loop, so it is dropped to avoid duplicate vertices; the closing edge is left
                // implicit.
                foreach (var vertex in vertices.Take(vertices.Count - 1))
                {
                    var clipperPoint = new ClipperPoint64(
                        (long)Math.Round(vertex.X * precision),
                        (long)Math.Round(vertex.Y * precision));

                    clipperPath.Add(clipperPoint);
                }
            }

            clipperPaths.Add(clipperPath);
        }

        return clipperPaths;
    }
}
