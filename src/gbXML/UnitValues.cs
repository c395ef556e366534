/*
 * Numbers that carry their unit. Each subclass fixes a default unit in its parameterless
 * constructor, and XmlSerializer writes the unit as an attribute and the number as element text,
 * for example <Thickness unit="Meters">0.2</Thickness>. On reading, that constructor runs first
 * and the unit attribute then overwrites the default, so a file's unit is kept and an element
 * without the attribute gets the default.
 */
using System.Xml.Serialization;

namespace Brameria.gbXML;

/// <summary>
/// The struct constraint admits enum unit types, and the protected constructor makes every subclass
/// pick its unit.
/// </summary>
public abstract class UnitValue<TUnit>
    where TUnit : struct
{
    protected UnitValue(TUnit unit)
    {
        Unit = unit;
    }

    [XmlAttribute("unit")]
    public TUnit Unit { get; set; }

    [XmlText]
    public double Value { get; set; }
}

public class Thickness : UnitValue<LengthUnitEnum>
{
    public Thickness() : base(LengthUnitEnum.Meters) { }
}

public class RValue : UnitValue<ResistanceUnitEnum>
{
    public RValue() : base(ResistanceUnitEnum.SquareMeterKPerW) { }
}

public class Conductivity : UnitValue<ConductivityUnitEnum>
{
    public Conductivity() : base(ConductivityUnitEnum.WPerMeterK) { }
}

public class Density : UnitValue<DensityUnitEnum>
{
    public Density() : base(DensityUnitEnum.KgPerCubicM) { }
}

public class SpecificHeat : UnitValue<SpecificHeatUnitEnum>
{
    public SpecificHeat() : base(SpecificHeatUnitEnum.JPerKgK) { }
}

public class UValue : UnitValue<UValueUnitEnum>
{
    public UValue() : base(UValueUnitEnum.WPerSquareMeterK) { }
}

public class Absorptance : UnitValue<UnitlessUnitEnum>
{
    public Absorptance() : base(UnitlessUnitEnum.Fraction) { }
}

public class SolarHeatGainCoeff : UnitValue<UnitlessUnitEnum>
{
    public SolarHeatGainCoeff() : base(UnitlessUnitEnum.Fraction) { }
}

public class Transmittance : UnitValue<UnitlessUnitEnum>
{
    public Transmittance() : base(UnitlessUnitEnum.Fraction) { }

    /// <summary>
    /// Defaults to Visible, so a Transmittance read without a type attribute counts as visible.
    /// </summary>
    [XmlAttribute("type")]
    public RadiationWavelengthTypeEnum Type { get; set; } = RadiationWavelengthTypeEnum.Visible;
}
