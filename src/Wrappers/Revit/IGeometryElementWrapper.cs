/*
 * Geometry container that is itself a geometry object, enumerates its child objects and reports a
 * bounding box.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IGeometryElementWrapper: IGeometryObjectWrapper, IEnumerable<IGeometryObjectWrapper>
    {
        BoundingBoxXYZ GetBoundingBox();
    }
}
