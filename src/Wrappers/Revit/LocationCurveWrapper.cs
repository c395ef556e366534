/*
 * Wraps a curve-based location and converts its curve to and from wrapper form.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class LocationCurveWrapper : LocationWrapper, ILocationCurveWrapper {
    public LocationCurve LocationCurve { get; }

    public ICurveWrapper Curve {
        // A new wrapper is built on every read, and the cast relies on CreateWrapper returning a
        // curve wrapper for this curve type.
        get => (ICurveWrapper) LocationCurve.Curve.CreateWrapper();

        set {
            if (value == null) {
                throw new ArgumentNullException(nameof(value));
            }

            // Only a CurveWrapper value works here; any other implementation throws
            // InvalidCastException.
            LocationCurve.Curve = ((CurveWrapper) value).Curve;
        }
    }

    public LocationCurveWrapper(LocationCurve locationCurve) : base(locationCurve) {
        LocationCurve = locationCurve;
    }
}
