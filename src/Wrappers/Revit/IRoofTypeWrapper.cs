/*
 * Roof type with access to its compound structure and its thermal properties.
 */
namespace Brameria.Wrappers.Revit
{
    internal interface IRoofTypeWrapper : IHostObjAttributesWrapper, IElementTypeWrapper, IElementWrapper
    {
        IThermalPropertiesWrapper ThermalProperties { get; }
    }
}
