/*
 * Wraps a Revit wall, casting the base class's element rather than storing its own field, and adds
 * IFC exporter checks for an elevation profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.IFC;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

internal class WallWrapper : HostObjectWrapper, IWallWrapper
{
    public Wall Wall => (Wall)Element;

    public bool HasElevationProfile => ExporterIFCUtils.HasElevationProfile(Wall);

    public IWallTypeWrapper WallType
    {
        get => new WallTypeWrapper(Wall.WallType);
        set
        {
            if (null == value)
                throw new ArgumentNullException();
            // Null throws; any other value must be a WallTypeWrapper, whose Revit wall type is
            // assigned to the wall.
            Wall.WallType = ((WallTypeWrapper)value).WallType;
        }
    }

    public double Width => Wall.Width;

    public XYZ Orientation => Wall.Orientation;

    public WallWrapper(Wall wall) : base(wall)
    {
    }

    public IList<ICurveLoopWrapper> GetElevationProfile()
    {
        // Each curve loop of the profile is wrapped in order; Cast lets the list be typed by the
        // interface.
        return ExporterIFCUtils.GetElevationProfile(Wall)
            .Select(cl => new CurveLoopWrapper(cl))
            .Cast<ICurveLoopWrapper>()
            .ToList();
    }
}
