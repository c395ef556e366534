/*
 * Floor type with access to its compound structure and its thermal properties.
 */
namespace Brameria.Wrappers.Revit
{
    internal interface IFloorTypeWrapper : IHostObjAttributesWrapper, IElementTypeWrapper, IElementWrapper
    {
        IThermalPropertiesWrapper ThermalProperties { get; }
    }
}
