/*
 * Wraps Revit thermal properties: absorptance and roughness read and write the Revit object
 * directly, while heat transfer coefficient and thermal resistance are read-only. Every access
 * goes to the held object, so no value is cached here.
 */
namespace Brameria.Wrappers.Revit;
internal class ThermalPropertiesWrapper : IThermalPropertiesWrapper
{
    public double Absorptance
    {
        get => ThermalProperties.Absorptance;
        set => ThermalProperties.Absorptance = value;
    }
    public double HeatTransferCoefficient => ThermalProperties.HeatTransferCoefficient;

    public int Roughness
    {
        get => ThermalProperties.Roughness;
        set => ThermalProperties.Roughness = value;
    }
    public Autodesk.Revit.DB.ThermalProperties ThermalProperties { get; }
    public double ThermalResistance => ThermalProperties.ThermalResistance;

    public ThermalPropertiesWrapper(Autodesk.Revit.DB.ThermalProperties thermalProperties)
    {
        ThermalProperties = thermalProperties;
    }
}
