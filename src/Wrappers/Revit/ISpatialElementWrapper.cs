/*
 * Base for rooms and spaces, with area, number, and boundary segments as nested lists holding one
 * inner list per loop.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface ISpatialElementWrapper : IElementWrapper
    {
        double Area { get; }
        string Number { get; set; }
        List<List<IBoundarySegmentWrapper>> GetBoundarySegments(SpatialElementBoundaryOptions options);
    }
}
