/*
 * Wraps a spatial element geometry result, giving the enclosing solid and, per face, the wrapped
 * boundary subfaces.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class SpatialElementGeometryResultsWrapper : ISpatialElementGeometryResultsWrapper
{
    public SpatialElementGeometryResults SpatialElementGeometryResults { get; }

    public SpatialElementGeometryResultsWrapper(SpatialElementGeometryResults spatialElementGeometryResults)
    {
        SpatialElementGeometryResults = spatialElementGeometryResults;
    }

    public ISolidWrapper? GetGeometry()
    {
        var geo = SpatialElementGeometryResults.GetGeometry();
        // Null when Revit returns no geometry; otherwise the result of CreateWrapper is cast to
        // ISolidWrapper.
        return (ISolidWrapper?)geo?.CreateWrapper();
    }

    public IList<ISpatialElementBoundarySubfaceWrapper> GetBoundaryFaceInfo(IFaceWrapper face)
    {
        // The face must be a FaceWrapper; Cast is needed because a list of the concrete wrapper
        // type cannot be returned as IList of the interface.
        return SpatialElementGeometryResults.GetBoundaryFaceInfo(((FaceWrapper)face).Face)
            .Select(s => new SpatialElementBoundarySubfaceWrapper(s))
            .Cast<ISpatialElementBoundarySubfaceWrapper>()
            .ToList();
    }
}
