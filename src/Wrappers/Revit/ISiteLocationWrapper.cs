/*
 * Site location with a read-only elevation and weather station, and an editable latitude,
 * longitude and place name.
 */
namespace Brameria.Wrappers.Revit
{
    public interface ISiteLocationWrapper : IElementTypeWrapper, IElementWrapper
    {
        double Elevation { get; }
        double Latitude { get; set; }
        double Longitude { get; set; }
        string PlaceName { get; set; }
        string WeatherStationName { get; }
    }
}
