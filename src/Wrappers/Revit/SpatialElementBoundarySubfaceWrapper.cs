/*
 * Wraps two parts of Revit's spatial element geometry calculation. The subface wrapper reports,
 * for one piece of a boundary face, its type, whether it comes from an element face and which
 * element bounds it. The calculator wrapper takes spatial element wrappers, unwraps them to Revit
 * spatial elements, and either tests whether geometry can be calculated or runs the calculation
 * and wraps the results.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

internal class SpatialElementBoundarySubfaceWrapper : ISpatialElementBoundarySubfaceWrapper
{
    public SpatialElementBoundarySubface SpatialElementBoundarySubface { get; }

    public SubfaceType SubfaceType => SpatialElementBoundarySubface.SubfaceType;
    public bool SubfaceArisesFromElementFace => SpatialElementBoundarySubface.SubfaceArisesFromElementFace;
    public LinkElementId SpatialBoundaryElement => SpatialElementBoundarySubface.SpatialBoundaryElement;

    public SpatialElementBoundarySubfaceWrapper(SpatialElementBoundarySubface spatialElementBoundarySubface)
    {
        SpatialElementBoundarySubface = spatialElementBoundarySubface;
    }
}

public class SpatialElementGeometryCalculatorWrapper : ISpatialElementGeometryCalculatorWrapper
{
    public SpatialElementGeometryCalculator SpatialElementGeometryCalculator { get; }

    public SpatialElementGeometryCalculatorWrapper(SpatialElementGeometryCalculator spatialElementGeometryCalculator)
    {
        SpatialElementGeometryCalculator = spatialElementGeometryCalculator ?? throw new ArgumentNullException(nameof(spatialElementGeometryCalculator));
    }

    public ISpatialElementGeometryResultsWrapper CalculateSpatialElementGeometry(ISpatialElementWrapper spatialElement)
    {
        if (spatialElement == null) throw new ArgumentNullException(nameof(spatialElement));
        // The argument must be a SpatialElementWrapper or a subclass such as SpaceWrapper; any
        // other ISpatialElementWrapper fails the cast.
        return new SpatialElementGeometryResultsWrapper(SpatialElementGeometryCalculator.CalculateSpatialElementGeometry(((SpatialElementWrapper)spatialElement).SpatialElement));
    }

    public bool CanCalculateGeometry(ISpatialElementWrapper spatialElement)
    {
        if (spatialElement == null) throw new ArgumentNullException(nameof(spatialElement));
        // Takes the same unwrapping path as the calculation, so a caller can test an element
        // first.
        return SpatialElementGeometryCalculator.CanCalculateGeometry(((SpatialElementWrapper)spatialElement).SpatialElement);
    }
}
