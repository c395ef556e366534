/*
 * Wraps a FloorType on top of HostObjAttributesWrapper. ThermalProperties builds a new
 * ThermalPropertiesWrapper on every read.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FloorTypeWrapper : HostObjAttributesWrapper, IFloorTypeWrapper
    {
        public FloorType FloorType { get; }
        public IThermalPropertiesWrapper ThermalProperties => new ThermalPropertiesWrapper(FloorType.ThermalProperties);

        public FloorTypeWrapper(FloorType floorType) : base(floorType)
        {
            FloorType = floorType;
        }

    }
}
