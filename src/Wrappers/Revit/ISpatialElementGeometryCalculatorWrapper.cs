/*
 * Computes the geometry of a room or space; call CanCalculateGeometry first, then
 * CalculateSpatialElementGeometry for the result.
 */
namespace Brameria.Wrappers.Revit
{
    public interface ISpatialElementGeometryCalculatorWrapper
    {
        ISpatialElementGeometryResultsWrapper CalculateSpatialElementGeometry(ISpatialElementWrapper spatialElement);
        bool CanCalculateGeometry(ISpatialElementWrapper spatialElement);
    }
}
