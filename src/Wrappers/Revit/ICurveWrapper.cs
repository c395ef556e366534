/*
 * Curve geometry contract that exposes its endpoints by index and a tessellated list of points.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface ICurveWrapper : IGeometryObjectWrapper
    {
        XYZ GetEndPoint(int index);
        IList<XYZ> Tessellate();
    }
}
