// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB
{
    public class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public ForgeTypeId() : this(string.Empty) { }
        public ForgeTypeId(string typeId) => TypeId = typeId ?? throw new ArgumentNullException(nameof(typeId));
        public string TypeId { get; }
        public bool Empty() => TypeId.Length == 0;
        public bool Equals(ForgeTypeId other) => other is not null && TypeId == other.TypeId;
        public override bool Equals(object obj) => Equals(obj as ForgeTypeId);
        public override int GetHashCode() => TypeId.GetHashCode();
        public override string ToString() => TypeId;
        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);
    }

    /// <summary>
    /// Only seventeen units are defined here, and SpecTypeId and GroupTypeId below are equally
    /// short; Revit's classes define many more identifiers.
    /// </summary>
    public static class UnitTypeId
    {
        private static ForgeTypeId U(string name) => new ForgeTypeId($"autodesk.unit.unit:{name}-1.0.1");
        public static ForgeTypeId Feet { get; } = U("feet");
        public static ForgeTypeId Meters { get; } = U("meters");
        public static ForgeTypeId Centimeters { get; } = U("centimeters");
        public static ForgeTypeId Millimeters { get; } = U("millimeters");
        public static ForgeTypeId SquareFeet { get; } = U("squareFeet");
        public static ForgeTypeId SquareMeters { get; } = U("squareMeters");
        public static ForgeTypeId CubicFeet { get; } = U("cubicFeet");
        public static ForgeTypeId CubicMeters { get; } = U("cubicMeters");
        public static ForgeTypeId Radians { get; } = U("radians");
        public static ForgeTypeId Degrees { get; } = U("degrees");
        public static ForgeTypeId Watts { get; } = U("watts");
        public static ForgeTypeId Kilowatts { get; } = U("kilowatts");
        public static ForgeTypeId CubicFeetPerMinute { get; } = U("cubicFeetPerMinute");
        public static ForgeTypeId CubicMetersPerHour { get; } = U("cubicMetersPerHour");
        public static ForgeTypeId KilogramsPerCubicMeter { get; } = U("kilogramsPerCubicMeter");
        public static ForgeTypeId WattsPerMeterKelvin { get; } = U("wattsPerMeterKelvin");
        public static ForgeTypeId JoulesPerKilogramDegreeCelsius { get; } = U("joulesPerKilogramDegreeCelsius");
    }

    public static class SpecTypeId
    {
        private static ForgeTypeId S(string name) => new ForgeTypeId($"autodesk.spec.{name}-2.0.0");
        public static ForgeTypeId Length { get; } = S("aec:length");
        public static ForgeTypeId Area { get; } = S("aec:area");
        public static ForgeTypeId Volume { get; } = S("aec:volume");
        public static ForgeTypeId Angle { get; } = S("aec:angle");
        public static ForgeTypeId Number { get; } = S("aec:number");
        public static ForgeTypeId HvacPower { get; } = S("aec.hvac:power");
        public static ForgeTypeId AirFlow { get; } = S("aec.hvac:airFlow");

        public static class String
        {
            public static ForgeTypeId Text { get; } = new ForgeTypeId("autodesk.spec:spec.string-2.0.0");
        }

        public static class Int
        {
            public static ForgeTypeId Integer { get; } = new ForgeTypeId("autodesk.spec:spec.int64-2.0.0");
        }

        public static class Boolean
        {
            public static ForgeTypeId YesNo { get; } = new ForgeTypeId("autodesk.spec:spec.bool-1.0.0");
        }
    }

    public static class GroupTypeId
    {
        private static ForgeTypeId G(string name) => new ForgeTypeId($"autodesk.parameter.group:{name}-1.0.0");
        public static ForgeTypeId ConceptualEnergyData { get; } = G("conceptualEnergyData");
        public static ForgeTypeId EnergyAnalysis { get; } = G("energyAnalysis");
        public static ForgeTypeId Data { get; } = G("data");
        public static ForgeTypeId IdentityData { get; } = G("identityData");
        public static ForgeTypeId Text { get; } = G("text");
    }

    public static class UnitUtils
    {
        private const double Foot = 0.3048, SquareFoot = Foot * Foot, CubicFoot = SquareFoot * Foot;

        // Internal units: ft, ft², ft³, rad, kg·ft²/s³ (power), ft³/s (air flow), kg/ft³, kg·ft/(s³·K), ft²/(s²·K).
        private static readonly Dictionary<ForgeTypeId, double> InternalPerUnit = new()
        {
            [UnitTypeId.Feet] = 1,
            [UnitTypeId.Meters] = 1 / Foot,
            [UnitTypeId.Centimeters] = 0.01 / Foot,
            [UnitTypeId.Millimeters] = 0.001 / Foot,
            [UnitTypeId.SquareFeet] = 1,
            [UnitTypeId.SquareMeters] = 1 / SquareFoot,
            [UnitTypeId.CubicFeet] = 1,
            [UnitTypeId.CubicMeters] = 1 / CubicFoot,
            [UnitTypeId.Radians] = 1,
            [UnitTypeId.Degrees] = Math.PI / 180,
            [UnitTypeId.Watts] = 1 / SquareFoot,
            [UnitTypeId.Kilowatts] = 1000 / SquareFoot,
            [UnitTypeId.CubicFeetPerMinute] = 1.0 / 60,
            [UnitTypeId.CubicMetersPerHour] = 1 / (CubicFoot * 3600),
            [UnitTypeId.KilogramsPerCubicMeter] = CubicFoot,
            [UnitTypeId.WattsPerMeterKelvin] = 1 / Foot,
            [UnitTypeId.JoulesPerKilogramDegreeCelsius] = 1 / SquareFoot,
        };

        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId) => value * Factor(unitTypeId);

        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId) => value / Factor(unitTypeId);

        /// <summary>
        /// Only the seventeen units in the table convert; any other unit, inches for one, throws
        /// ArgumentException here, whereas Revit converts every unit it defines.
        /// </summary>
        private static double Factor(ForgeTypeId unitTypeId)
        {
            if (unitTypeId is null) throw new ArgumentNullException(nameof(unitTypeId));
            return InternalPerUnit.TryGetValue(unitTypeId, out var factor)
                ? factor
                : throw new Autodesk.Revit.Exceptions.ArgumentException($"{unitTypeId.TypeId} is not a unit supported by this stand-in.");
        }
    }
}
