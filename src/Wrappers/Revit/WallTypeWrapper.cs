/*
 * Wraps a Revit wall type; ThermalProperties is null when Revit reports none and otherwise a new
 * wrapper on each read, while width and kind are read live.
 */
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

internal class WallTypeWrapper : HostObjAttributesWrapper, IWallTypeWrapper
{
    public WallType WallType { get; }

    public IThermalPropertiesWrapper? ThermalProperties => WallType.ThermalProperties != null ? new ThermalPropertiesWrapper(WallType.ThermalProperties) : null;
    public double Width => WallType.Width;
    public WallKind Kind => WallType.Kind;

    public WallTypeWrapper(WallType wallType) : base(wallType)
    {
        WallType = wallType;
    }
}
