/*
 * Wraps a level, with a writable elevation and a text summary given in meters.
 */
namespace Brameria.Wrappers.Revit;

internal class LevelWrapper : ElementWrapper, ILevelWrapper {
    public Autodesk.Revit.DB.Level Level { get; }

    public double Elevation {
        get => Level.Elevation;

        // This writes straight to the model, so Revit accepts it only inside an open transaction.
        set => Level.Elevation = value;
    }

    public double ProjectElevation => Level.ProjectElevation;

    public LevelWrapper(Autodesk.Revit.DB.Level level) : base(level) {
        Level = level;
    }

    public override string ToString() {
        // Revit stores lengths in feet internally, so an elevation of 10.0 becomes 3.048 m here.
        var elevationInMeters = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(Elevation, Autodesk.Revit.DB.UnitTypeId.Meters);
        var projectElevationInMeters = Autodesk.Revit.DB.UnitUtils.ConvertFromInternalUnits(ProjectElevation, Autodesk.Revit.DB.UnitTypeId.Meters);

        return $"{Name}, {Id}, elevation: {elevationInMeters} m, project elevation: {projectElevationInMeters} m";
    }
}
