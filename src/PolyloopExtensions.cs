/*
 * Converts a Revit analysis Polyloop into a gbXML PolyLoop, keeping point order and skipping null
 * points.
 */
using Autodesk.Revit.DB.Analysis;
using Brameria.gbXML;
using System;

namespace Brameria;
internal static class PolyloopExtensions
{
    public static PolyLoop ToPolyLoop(this Polyloop polyloop)
    {
        if (polyloop == null)
        {
            throw new ArgumentNullException(nameof(polyloop));
        }

        var polyloopGbXml = new PolyLoop();

        foreach (var item in polyloop.GetPoints())
        {
            if (item != null)
            {
                polyloopGbXml.CartesianPoints.Add(item.ToCartesianPoint3d());
            }
        }

        return polyloopGbXml;
    }
}
