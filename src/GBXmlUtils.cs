/*
 * Converts Revit energy-analysis values into the units and enums written to gbXML. Unit
 * conversions go through the static UnitUtils and UnitTypeId wrappers, which are shared state.
 * Both must be assigned before GetRValue or any To* method is called. The surface and opening
 * mappers are plain switches that throw ArgumentOutOfRangeException for any value without an arm.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Brameria.Exceptions;
using Brameria.gbXML;
using Brameria.Wrappers.Revit;
using Shared.Wrappers.Revit;
using Document = Autodesk.Revit.DB.Document;
using Space = Autodesk.Revit.DB.Mechanical.Space;

namespace Brameria;

public static class GBXmlUtils
{
	private static IUnitUtilsWrapper? unitUtils;

	private const double SQUARE_FEET_TO_SQUARE_METER = 0.092903;

	public static IUnitTypeIdWrapper? UnitTypeId { get; set; }

	/// <summary>
	/// Reading before a wrapper is assigned throws NullVariableException, so callers never receive
	/// a null converter.
	/// </summary>
	public static IUnitUtilsWrapper UnitUtils
	{
		get => unitUtils ?? throw new NullVariableException(nameof(unitUtils));
		set => unitUtils = value;
	}

	/// <summary>
	/// Uses neither unit wrapper, so it works before they are set. For example, 1000 becomes
	/// 92.903, and negative input throws.
	/// </summary>
	public static double GetMaterialSpecificHeat(double revitMaterialSpecificHeat)
	{
		if (revitMaterialSpecificHeat < 0) throw new ArgumentOutOfRangeException(nameof(revitMaterialSpecificHeat));

		return revitMaterialSpecificHeat * SQUARE_FEET_TO_SQUARE_METER;
	}

	/// <summary>
	/// Divides the thickness in meters by the conductivity in W/(m·K) and rounds to 7 decimals: 0.2
	/// over 0.04 gives 5. Zero conductivity passes the checks, so the division yields infinity, or
	/// NaN when the thickness is also zero.
	/// </summary>
	public static double GetRValue(double conductivityInInternalUnits, double thicknessInInternalUnits)
	{
		if (conductivityInInternalUnits < 0) throw new ArgumentOutOfRangeException(nameof(conductivityInInternalUnits));
		if (thicknessInInternalUnits < 0) throw new ArgumentOutOfRangeException(nameof(thicknessInInternalUnits));
		if (UnitTypeId is null) throw new NullMemberException(nameof(UnitTypeId));

		var conductivity = UnitUtils.ConvertFromInternalUnits(conductivityInInternalUnits, UnitTypeId.WattsPerMeterKelvin);
		var thickness = UnitUtils.ConvertFromInternalUnits(thicknessInInternalUnits, UnitTypeId.Meters);
		return Math.Round(thickness / conductivity, 7);
	}

	/// <summary>
	/// Returns true for outward surfaces and false for interior or underground ones. Shade and Air
	/// give null, meaning exposure is left undecided.
	/// </summary>
	public static bool? IsExposedToSun(EnergyAnalysisSurfaceType surfaceType)
	{
		return surfaceType switch
		{
			EnergyAnalysisSurfaceType.ExteriorWall => true,
			EnergyAnalysisSurfaceType.Roof => true,
			EnergyAnalysisSurfaceType.ExposedFloor => true,
			EnergyAnalysisSurfaceType.UndergroudCeilingUndergroundSlab => false,
			EnergyAnalysisSurfaceType.InteriorWall => false,
			EnergyAnalysisSurfaceType.Ceiling => false,
			EnergyAnalysisSurfaceType.InteriorFloor => false,
			EnergyAnalysisSurfaceType.Shade => null,
			EnergyAnalysisSurfaceType.Air => null,
			_ => throw new ArgumentOutOfRangeException(nameof(surfaceType), surfaceType, null)
		};
	}

	public static OpeningTypeEnum RevitOpeningTypeToGBXml(gbXMLOpeningType openingType)
	{
		return openingType switch
		{
			gbXMLOpeningType.FixedWindow => OpeningTypeEnum.FixedWindow,
			gbXMLOpeningType.OperableWindow => OpeningTypeEnum.OperableWindow,
			gbXMLOpeningType.FixedSkylight => OpeningTypeEnum.FixedSkylight,
			gbXMLOpeningType.OperableSkylight => OpeningTypeEnum.OperableSkylight,
			gbXMLOpeningType.SlidingDoor => OpeningTypeEnum.SlidingDoor,
			gbXMLOpeningType.NonSlidingDoor => OpeningTypeEnum.NonSlidingDoor,
			gbXMLOpeningType.Air => OpeningTypeEnum.Air,
			_ => throw new ArgumentOutOfRangeException(nameof(openingType), openingType, null)
		};
	}

	/// <summary>
	/// Every type maps one-to-one except UndergroudCeilingUndergroundSlab, which needs
	/// originatingElement; a null element for that type reaches the default arm and throws.
	/// </summary>
	public static SurfaceTypeEnum RevitSurfaceTypeToGBXml(EnergyAnalysisSurfaceType surfaceType,
		IElementWrapper? originatingElement = null)
	{
		// Type patterns are tried top to bottom, so an element matching several wrapper interfaces
		// takes the first arm. Ceilings become UndergroundCeiling, floors and building pads become
		// UndergroundSlab, and walls become UndergroundWall. A family instance goes by category
		// id: columns and structural columns give FreestandingColumn, a null category throws
		// NullVariableException, and unlisted categories throw NotSupportedException.
		return surfaceType switch
		{
			EnergyAnalysisSurfaceType.Roof => SurfaceTypeEnum.Roof,
			EnergyAnalysisSurfaceType.ExteriorWall => SurfaceTypeEnum.ExteriorWall,
			EnergyAnalysisSurfaceType.InteriorWall => SurfaceTypeEnum.InteriorWall,
			EnergyAnalysisSurfaceType.Ceiling => SurfaceTypeEnum.Ceiling,
			EnergyAnalysisSurfaceType.InteriorFloor => SurfaceTypeEnum.InteriorFloor,
			EnergyAnalysisSurfaceType.ExposedFloor => SurfaceTypeEnum.ExposedFloor,
			EnergyAnalysisSurfaceType.Shade => SurfaceTypeEnum.Shade,
			EnergyAnalysisSurfaceType.Air => SurfaceTypeEnum.Air,
			EnergyAnalysisSurfaceType.UndergroudCeilingUndergroundSlab => originatingElement switch
			{
				ICeilingWrapper => SurfaceTypeEnum.UndergroundCeiling,
				IFloorWrapper => SurfaceTypeEnum.UndergroundSlab,
				IFamilyInstanceWrapper familyInstance => familyInstance.Category switch
				{
					null => throw new NullVariableException("category"),
					{ Id: { Value: (long)BuiltInCategory.OST_Columns } or { Value: (long)BuiltInCategory.OST_StructuralColumns } }
						=> SurfaceTypeEnum.FreestandingColumn,
					{ Id: { Value: (long)BuiltInCategory.OST_Floors } } =>
						SurfaceTypeEnum.UndergroundSlab,
					{ Id: { Value: (long)BuiltInCategory.OST_Ceilings } } => SurfaceTypeEnum.UndergroundCeiling,
					var category =>
						throw new NotSupportedException(
							$"Not supported combination: {surfaceType} & family instance of category {(BuiltInCategory)category.Id.Value}"),
				},
				IWallWrapper => SurfaceTypeEnum.UndergroundWall,
				IBuildingPadWrapper => SurfaceTypeEnum.UndergroundSlab,
				_ => throw new ArgumentOutOfRangeException(nameof(surfaceType), surfaceType, null)
			},
			_ => throw new ArgumentOutOfRangeException(nameof(surfaceType), surfaceType, null)
		};
	}

	/// <summary>
	/// Rounds to Digits.HIGH places, then snaps any magnitude below 1e-6 to 0, so 3e-7 m is written
	/// as 0.
	/// </summary>
	public static double ToMeters(this double valueInInternalUnits)
	{
		if (UnitTypeId is null) throw new NullMemberException(nameof(UnitTypeId));
		var valueInMeters = Math.Round(UnitUtils.ConvertFromInternalUnits(valueInInternalUnits, UnitTypeId.Meters), Digits.HIGH);
		return Math.Abs(valueInMeters) < 1e-6 ? 0 : valueInMeters;
	}

	/// <summary>
	/// Uses the same conversion and rounding as ToMeters but to degrees, without snapping to zero.
	/// </summary>
	public static double ToDecimalDegrees(this double valueInInternalUnits)
	{
		if (UnitTypeId is null) throw new NullMemberException(nameof(UnitTypeId));
		return Math.Round(UnitUtils.ConvertFromInternalUnits(valueInInternalUnits, UnitTypeId.Degrees), Digits.HIGH);
	}

	public static double ToSquareMeters(double areaInInternalUnits)
	{
		if (UnitTypeId is null) throw new NullMemberException(nameof(UnitTypeId));
		return Math.Round(UnitUtils.ConvertFromInternalUnits(areaInInternalUnits, UnitTypeId.SquareMeters), Digits.HIGH);
	}

	public static double ToCubicMeters(double volumeInInternalUnits)
	{
		if (UnitTypeId is null) throw new NullMemberException(nameof(UnitTypeId));
		return Math.Round(UnitUtils.ConvertFromInternalUnits(volumeInInternalUnits, UnitTypeId.CubicMeters), Digits.HIGH);
	}
}
