/*
 * GUIDs identifying the add-in's shared parameters, each fixed once by its property initializer.
 * GetCategories maps a parameter to the built-in categories it applies to: Composition gives
 * walls, floors and roofs, Carpentry gives doors and windows. Every other GUID, including the
 * others defined here, throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Brameria;

internal static class SharedParameters
{
    // Shared parameter guids

    public static Guid Carpentry { get; } = new Guid("21b15b13-4fa3-4891-a825-2f2e19126704");

    public static Guid Composition { get; } = new Guid("c2fe73c6-8c4e-486e-a7bd-9a7063850061");

    public static Guid HotPower { get; } = new Guid("a850fb6c-14e8-4759-abeb-ddd91e3e7a33");

    public static Guid CoolingPower { get; } = new Guid("f03227c2-1178-4654-bc4e-97bc23a60ff9");

    public static Guid FlowRateExtractedAir { get; } = new Guid("20cdc7e4-a9d2-4366-86dc-8e34a1a11198");

    public static Guid FlowRateSupplyAir { get; } = new Guid("fc5241bc-7001-454e-949a-04da6673e4fd");

    public static Guid SupplyAirInlet { get; } = new Guid("4f3091fc-1aee-4790-b59d-e7f2b9c13fd9");

    public static Guid PieceRef { get; } = new Guid("80656f42-5fdc-4ddc-8edc-d41f54f5fb5b");

    public static Guid WallLocation { get; } = new Guid("b7a8c9d2-3e4f-5a6b-7c8d-9e0f1a2b3c4d");

    public static Guid LayerIndex { get; } = new Guid("c2cfd8eb-70a1-49ee-84b8-20a3329bf371");

    public static Guid WallOffset { get; } = new Guid("8c9b12e3-4d6a-4f21-9d6c-0a7f3a5b8d2c");

    public static IEnumerable<BuiltInCategory> GetCategories(Guid parameterGuid)
    {
        if (parameterGuid == Composition)
        {
            return new[] { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Floors, BuiltInCategory.OST_Roofs };
        }

        if (parameterGuid == Carpentry)
        {
            return new[] { BuiltInCategory.OST_Doors, BuiltInCategory.OST_Windows };
        }

        throw new ArgumentOutOfRangeException(nameof(parameterGuid));
    }
}
