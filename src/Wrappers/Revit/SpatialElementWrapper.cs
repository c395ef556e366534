/*
 * Wraps a Revit spatial element with read-only area, a writable number, and boundary loops
 * converted into nested lists of segment wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class SpatialElementWrapper : ElementWrapper, ISpatialElementWrapper
{
    public SpatialElement SpatialElement { get; }
    public double Area => SpatialElement.Area;

    public string Number
    {
        get => SpatialElement.Number;
        set => SpatialElement.Number = value;
    }

    public SpatialElementWrapper(SpatialElement spatialElement) : base(spatialElement)
    {
        SpatialElement = spatialElement ?? throw new ArgumentNullException(nameof(spatialElement));
    }

    /// <summary>
    /// Keeps Revit's loop and segment order: the outer list has one entry per loop and each inner
    /// list one wrapper per segment, so two loops of 4 segments give two lists of 4 wrappers.
    /// </summary>
    public List<List<IBoundarySegmentWrapper>> GetBoundarySegments(SpatialElementBoundaryOptions options)
    {
        if (null == options) throw new ArgumentNullException(nameof(options));
        var boundaries = new List<List<IBoundarySegmentWrapper>>();
        foreach (var loop in SpatialElement.GetBoundarySegments(options))
        {
            var loopSegments = new List<IBoundarySegmentWrapper>();
            loopSegments.AddRange(loop.Select(s => new BoundarySegmentWrapper(s)));
            boundaries.Add(loopSegments);
        }
        return boundaries;
    }
}
