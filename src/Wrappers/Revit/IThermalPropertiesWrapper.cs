/*
 * Thermal values of a type: editable absorptance and roughness, and read-only heat transfer
 * coefficient and thermal resistance.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IThermalPropertiesWrapper
    {
        double Absorptance { get; set; }
        int Roughness { get; set; }
        double HeatTransferCoefficient { get; }
        double ThermalResistance { get; }
    }
}
