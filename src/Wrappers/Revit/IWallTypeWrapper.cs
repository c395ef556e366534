/*
 * Wall type with its width, its kind such as basic, curtain or stacked, its thermal properties and
 * its compound structure.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IWallTypeWrapper : IHostObjAttributesWrapper, IElementTypeWrapper, IElementWrapper
    {
        IThermalPropertiesWrapper ThermalProperties { get; }
        double Width { get; }
        WallKind Kind { get; }
    }
}
