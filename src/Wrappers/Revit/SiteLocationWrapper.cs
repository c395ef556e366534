/*
 * Two thin Revit wrappers: one for a site location, whose place name, latitude and longitude write
 * straight to the Revit object while weather station and elevation are read-only, and one for a
 * sketch plane that hands out its plane and disposes the Revit object with itself.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class SiteLocationWrapper : ElementTypeWrapper, ISiteLocationWrapper
{
    public SiteLocation SiteLocation { get; }
    public string WeatherStationName => SiteLocation.WeatherStationName;
    public string PlaceName
    {
        get => SiteLocation.PlaceName;
        // Writes change the model directly, so they need an open Revit transaction.
        set => SiteLocation.PlaceName = value;
    }
    public double Latitude
    {
        get => SiteLocation.Latitude;
        set => SiteLocation.Latitude = value;
    }
    public double Longitude
    {
        get => SiteLocation.Longitude;
        set => SiteLocation.Longitude = value;
    }
    public double Elevation => SiteLocation.Elevation;

    public SiteLocationWrapper(SiteLocation siteLocation) : base(siteLocation)
    {
        SiteLocation = siteLocation ?? throw new ArgumentNullException(nameof(siteLocation));
    }
}

public class SketchPlaneWrapper : ISketchPlaneWrapper
{
    public SketchPlane SketchPlane { get; }

    public SketchPlaneWrapper(SketchPlane sketchPlane)
    {
        SketchPlane = sketchPlane ?? throw new ArgumentNullException(nameof(sketchPlane));
    }

    public void Dispose()
    {
        SketchPlane.Dispose();
    }

    public Plane GetPlane()
    {
        return SketchPlane.GetPlane();
    }
}
