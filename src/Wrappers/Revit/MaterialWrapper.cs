/*
 * Wraps a Revit material as read-write properties, each forwarding straight to the underlying
 * Material with no caching or checks of its own. Value ranges and failures are therefore whatever
 * Revit enforces, and every setter changes the document, so it needs an open transaction.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class MaterialWrapper : ElementWrapper, IMaterialWrapper {
    public Material Material { get; }

    /// <summary>
    /// The asset ids point at separate elements that hold the asset data. PropertySetElementWrapper
    /// reads structural and thermal assets from such an element.
    /// </summary>
    public ElementId StructuralAssetId {
        get => Material.StructuralAssetId;
        set => Material.StructuralAssetId = value;
    }

    public ElementId ThermalAssetId {
        get => Material.ThermalAssetId;
        set => Material.ThermalAssetId = value;
    }

    public Color Color {
        get => Material.Color;
        set => Material.Color = value;
    }

    public string MaterialCategory {
        get => Material.MaterialCategory;
        set => Material.MaterialCategory = value;
    }

    public string MaterialClass {
        get => Material.MaterialClass;
        set => Material.MaterialClass = value;
    }

    public int Shininess {
        get => Material.Shininess;
        set => Material.Shininess = value;
    }

    public int Smoothness {
        get => Material.Smoothness;
        set => Material.Smoothness = value;
    }

    public int Transparency {
        get => Material.Transparency;
        set => Material.Transparency = value;
    }

    public bool UseRenderAppearanceForShading {
        get => Material.UseRenderAppearanceForShading;
        set => Material.UseRenderAppearanceForShading = value;
    }

    public ElementId AppearanceAssetId {
        get => Material.AppearanceAssetId;
        set => Material.AppearanceAssetId = value;
    }

    public MaterialWrapper(Material material) : base(material) {
        // This null check runs only after base(material) has already been called with the
        // argument.
        if (material == null) {
            throw new ArgumentNullException(nameof(material));
        }

        Material = material;
    }
}
