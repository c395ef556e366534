/*
 * Reference plane element giving its normal and the full geometric plane.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IReferencePlaneWrapper : IElementWrapper
    {
        XYZ Normal { get; }
        Plane GetPlane();
    }

}
