/*
 * Ceiling type wrapper that also exposes its thermal properties.
 */
namespace Brameria.Wrappers.Revit;

public interface ICeilingTypeWrapper : IHostObjAttributesWrapper, IElementTypeWrapper, IElementWrapper
{
    IThermalPropertiesWrapper ThermalProperties { get; }
}
