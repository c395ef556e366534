/*
 * Base wrapper for element locations. Move shifts the element by the given vector and, as a model
 * change, needs an open transaction.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class LocationWrapper : ILocationWrapper {
    public Location Location { get; }

    public LocationWrapper(Location location) {
        Location = location ?? throw new ArgumentNullException(nameof(location));
    }

    public void Move(XYZ translation) {
        Location.Move(translation);
    }
}
