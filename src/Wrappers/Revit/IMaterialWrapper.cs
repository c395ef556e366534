/*
 * Material element with read-write ids for its appearance, structural and thermal assets, plus its
 * shading color, class, category, and rendering values such as shininess, smoothness and
 * transparency.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IMaterialWrapper : IElementWrapper
    {
        ElementId AppearanceAssetId { get; set; }
        Color Color { get; set; }
        string MaterialCategory { get; set; }
        string MaterialClass { get; set; }
        int Shininess { get; set; }
        int Smoothness { get; set; }
        ElementId StructuralAssetId { get; set; }
        ElementId ThermalAssetId { get; set; }
        int Transparency { get; set; }
        bool UseRenderAppearanceForShading { get; set; }
    }
}
