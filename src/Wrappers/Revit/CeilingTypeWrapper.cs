/*
 * Wraps a Revit CeilingType, keeping a typed reference beside the HostObjAttributesWrapper base
 * and exposing the type's thermal properties.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class CeilingTypeWrapper : HostObjAttributesWrapper, ICeilingTypeWrapper
    {
        public CeilingType CeilingType { get; }

        /// <summary>
        /// Builds a new ThermalPropertiesWrapper on every read.
        /// </summary>
        public IThermalPropertiesWrapper ThermalProperties => new ThermalPropertiesWrapper(CeilingType.ThermalProperties);

        public CeilingTypeWrapper(CeilingType ceilingType) : base(ceilingType)
        {
            CeilingType = ceilingType;
        }
    }
}
