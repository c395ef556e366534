/*
 * Calculated geometry results: the solid, and for each of its faces the boundary subfaces behind
 * that face.
 */
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface ISpatialElementGeometryResultsWrapper
    {
        IList<ISpatialElementBoundarySubfaceWrapper> GetBoundaryFaceInfo(IFaceWrapper face);
        ISolidWrapper GetGeometry();
    }
}
