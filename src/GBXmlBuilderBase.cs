namespace Brameria;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Exceptions;
using gbXML;
using Wrappers.Revit;
using Construction = gbXML.Construction;
using Location = gbXML.Location;
using Material = gbXML.Material;

/// <summary>
/// This class provides functions that are common to building Room and Space gbXmls. The other output
/// model to which we are exporting to is also a gbXml so this class provides the basic features for both.
/// Most of the files are read from the database file but they are post-processed here to set the required properties.
/// </summary>
/// <seealso cref="RoomsGBXmlBuilder"/>
/// <seealso cref="SpacesGBXmlBuilder"/>
/// <seealso cref="gbXML.GBXml" />
public abstract class GBXmlBuilderBase<T>
	where T : GBXmlBase, new()
{
	// We give these IDs to the well-known documentation elements, these IDs are the same in all gbXMLs and do not change.
	private const int ELEMENT_ID_PROGRAM_INFO = -3;
	private const int ELEMENT_ID_PERSON_INFO = -4;
	protected const int ELEMENT_ID_CAMPUS = -1;
	protected const int ELEMENT_ID_BUILDING = -2;

	/// <summary>
	/// This contains materials, layers etc. It can be pre-read from our inner files or even manually coded (never read the gbXML file itself because that can change from export to export).
	/// The actual gbXml model (room or space based) reads this guy and springs to life by setting more info. At the end of the process the gbXml is written to a file.
	/// </summary>
	private readonly GBXml constructions;

	protected readonly IDocumentWrapper document;

	protected readonly IEnumerable<ElementId> spatialElementIds;

	/// <summary>
	/// The element types that the user wants to export, the rest of the Construction, WindowTypes and DocumentHistory are not exported.
	/// </summary>
	private readonly IEnumerable<ElementId> elementTypeIds;

	/// <summary>
	/// The main gbXml class that holds all the information about the export process, deriving classes will fill in their appropriate information after the gbXml is created.
	/// </summary>
	public T GBXml { get; } = new();

	private readonly HashSet<string> glassMaterialClasses = new(StringComparer.CurrentCultureIgnoreCase)
	{
		"Verre",
		"Glass",
	};

	// The gbXML has a lot of internal elements that have an ID within the file, namespaced to qualify the namespace/type.
	// We record already added element IDs to inter-reference between different element-types and the global gbXML element.
	// Always use GetId() to receive a correct ID while recording the mapping.
	private readonly Dictionary<string, Dictionary<long, string>> ids = new();

	/// <summary>
	/// The Spaces and Rooms gbXML builders derive from this class. It uses the settings and the sources classes to create the
	/// destination gbXML based on the inputs parsed from the settings.
	/// </summary>
	protected GBXmlBuilderBase(IDocumentWrapper document, string constructionsXmlFullPath,
		IEnumerable<ElementId> spatialElementIds, IEnumerable<ElementId> elementTypeIds)
	{
		this.document = document;
		this.spatialElementIds = spatialElementIds;
		this.elementTypeIds = elementTypeIds;
		GenericXmlSerializer<GBXml> genericSerializer = new();
		// A file that cannot be read gives an empty model, so analytic construction lookups simply
		// find nothing.
		constructions = genericSerializer.Read(constructionsXmlFullPath) ?? new GBXml();
	}

	/// <summary>
	/// This method makes sure IDs are written in the gbXML only once per type (prefix), although the same element might be referenced multiple times.
	/// </summary>
	/// <returns>gbXml ID.</returns>
	protected string GetId(string prefix, long elementId)
	{
		if (prefix is null)
		{
			throw new ArgumentNullException(nameof(prefix));
		}

		// Each prefix gets its own map, so the same element ID can map to different gbXML IDs
		// under different prefixes.
		if (!ids.ContainsKey(prefix))
		{
			ids[prefix] = new();
		}

		if (ids[prefix] is null)
		{
			throw new NullMemberException("ids[prefix]");
		}

		string id;
		if (ids[prefix].ContainsKey(elementId))
		{
			id = ids[prefix][elementId];
			if (id is null)
			{
				throw new NullVariableException("GBXmlId");
			}

			return id;
		}

		// IDs are the prefix plus a 1-based counter per prefix, so the first element asked for
		// under "lay-" gets "lay-1" and the next new one "lay-2". Asking again with the same
		// element returns the stored ID, which makes numbering depend on the order elements are
		// first requested.
		id = $"{prefix}{ids[prefix].Count + 1}";
		ids[prefix].Add(elementId, id);
		return id;
	}

	protected void SetDocumentHistory()
	{
		// Constant keys make repeated calls return the same program and person IDs.
		var programInfoId = GetId("adesk-rvt-", ELEMENT_ID_PROGRAM_INFO);
		var personInfoId = GetId("adesk-rvt-usr-", ELEMENT_ID_PERSON_INFO);
		var username = Environment.UserName;
		if (!string.IsNullOrWhiteSpace(document.Application.LoginUserId))
		{
			username += " / " + document.Application.Username;
		}

		var brameriaVersion = Assembly.GetExecutingAssembly().GetName().Version;
		GBXml.DocumentHistory = new()
		{
			ProgramInfo = new(programInfoId)
			{
				CompanyName = "Autodesk, Inc. / Brameria",
				ProductName = document.Application.VersionName + " / Pleiades",
				Version = $"{document.Application.VersionNumber} {document.Application.VersionBuild} / {brameriaVersion}",
				Platform  = Environment.OSVersion.VersionString,
			},
			PersonInfo = new(personInfoId)
			{
				LastName = username,
			},
			CreatedBy = new()
			{
				PersonId = personInfoId,
				ProgramId = programInfoId,
				Date = DateTime.Now,
			},
		};
	}

	protected Location GetLocation()
	{
		// Can't use the main project.Location.Latitude... need ActiveProjectLocation
		// This method is related to the LOCATION A: PROJECT radio button in the Export gbXML panel... a bit useless because the CAMPUS and BUILDING are always the same.
		if (document.ProjectInformation is null)
		{
			// The location is read from the active project location, but a document without
			// project information is rejected first.
			throw new UserErrorException("Il n'y a pas d'élément informations sur le projet dans ce document.")
			{
				Instructions = "Veuillez recréer l'élément en le transférant depuis un autre projet.",
			};
		}

		var siteLocation = document.ActiveProjectLocation.GetSiteLocation();

		// Get Project Angle
		var projectPosition = document.ActiveProjectLocation.GetProjectPosition(XYZ.Zero);
		var angle = projectPosition.Angle;
		// This keeps the azimuth in [0, 2π); for example −π/2 becomes 3π/2, which is 270°.
		if (angle < 0f)
		{
			angle += 2 * Math.PI;
		}

		var location = new Location()
		{
			CADModelAzimuth = angle.ToDecimalDegrees(),
			StationId = new()
			{
				Id = siteLocation.WeatherStationName,
				IDType = StationIdTypeEnum.WMO,
			},
			Name = siteLocation.PlaceName,
			Latitude = Math.Round(UnitUtils.ConvertFromInternalUnits(siteLocation.Latitude, UnitTypeId.Degrees), Digits.HIGH),
			Longitude = Math.Round(
				UnitUtils.ConvertFromInternalUnits(siteLocation.Longitude, UnitTypeId.Degrees), Digits.HIGH),
			Elevation = siteLocation.Elevation.ToMeters(),
		};

		return location;
	}

	/// <summary>
	/// ADSK: For the compound stuff to properly export the types must be in internal Revit units.
	///
	/// <param name="layerId">Layer ID to register.</param>
	/// <param name="hostObjAttributes">Midification/addition to the layerId.</param>
	/// </summary>
	protected void AddLayerIfNotExists(string layerId, IHostObjAttributesWrapper hostObjAttributes)
	{
		if (string.IsNullOrWhiteSpace(layerId))
		{
			throw new ArgumentException("Value cannot be null or whitespace.", nameof(layerId));
		}

		if (hostObjAttributes is null)
		{
			throw new ArgumentNullException(nameof(hostObjAttributes));
		}

		// Check if layer has been already added (since constructions can share layers)
		if (GBXml.Layers.Any(l => l.Id == layerId))
		{
			return;
		}

		Layer layer = new(layerId);

		var compoundStructure = hostObjAttributes.GetCompoundStructure();
		if (compoundStructure is not null)
		{
			AddMaterials(layer, compoundStructure);
		}
		else
		{
			// Old gbXML only accounted for walls but now we can use the Thickness. However, to prevent unforeseen side-effects down the line I've kept the WallType case in.
			var elementTypeMaterial = hostObjAttributes.TryGetElementTypeMaterial();
			if (elementTypeMaterial is not null)
			{
				// Host types other than these four add no material, and the layer is still added
				// empty.
				switch (hostObjAttributes)
				{
					case ICeilingTypeWrapper ceilingType:
						var ceilingThickness = ceilingType.get_Parameter(BuiltInParameter.CEILING_THICKNESS)?.AsDouble() ?? 0.0;
						AddMaterial(layer, elementTypeMaterial.Id, ceilingThickness);
						break;
					case IFloorTypeWrapper floorType:
						var floorThickness =
							floorType.get_Parameter(BuiltInParameter.FLOOR_ATTR_DEFAULT_THICKNESS_PARAM)?.AsDouble() ?? 0.0;

						// The compound structure can fail, if it's a common type we use that thickness
						if (!document.Application.IsValidThickness(floorThickness))
						{
							floorThickness = floorType
								.get_Parameter(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM)
								?.AsDouble() ?? 0.0;
						}

						AddMaterial(layer, elementTypeMaterial.Id, floorThickness);
						break;
					case IRoofTypeWrapper roofType:
						var roofThickness = roofType.get_Parameter(BuiltInParameter.ROOF_ATTR_DEFAULT_THICKNESS_PARAM)?.AsDouble() ?? 0.0;

						// The compound structure can fail, if it's a common type we use that thickness
						if (!document.Application.IsValidThickness(roofThickness))
						{
							roofThickness = roofType
								.get_Parameter(BuiltInParameter.ROOF_ATTR_THICKNESS_PARAM)
								?.AsDouble() ?? 0.0;
						}

						AddMaterial(layer, elementTypeMaterial.Id, roofThickness);
						break;
					case IWallTypeWrapper wallType:
						AddMaterial(layer, elementTypeMaterial.Id, wallType.Width);
						break;
				}
			}
		}

		// The layer is added even when no material was attached to it.
		GBXml.Layers.Add(layer);
	}

	/// <summary>
	/// This method is suitable when the DB has a compound structure, as such the thickness of each layer is unknown beforehand. This is decidedly better than using a single material (compound) and a provided thickness.
	/// </summary>
	/// <seealso cref="AddMaterial" />
	private void AddMaterials(Layer layer, ICompoundStructureWrapper structure)
	{
		if (structure is null)
		{
			throw new ArgumentNullException(nameof(structure));
		}

		if (layer is null)
		{
			throw new ArgumentNullException(nameof(layer));
		}

		var layers = structure.GetLayers();
		foreach (var compound in layers)
		{
			var thickness = compound.Width;
			var revitMaterialId = compound.MaterialId;
			AddMaterial(layer, revitMaterialId, thickness);
		}
	}

	/// <summary>
	/// Adds materials and builds the layer using a certain thickness, this method should be favoured over AddMaterials.
	/// </summary>
	/// <seealso cref="AddMaterials" />
	private void AddMaterial(Layer layer, ElementId revitMaterialId, double thickness)
	{
		if (layer is null)
		{
			throw new ArgumentNullException(nameof(layer));
		}

		if (revitMaterialId == null)
		{
			throw new ArgumentNullException(nameof(revitMaterialId));
		}

		// Zero is accepted, which is what a missing thickness parameter turns into.
		if (thickness < 0)
		{
			throw new ArgumentOutOfRangeException(nameof(thickness));
		}

		IMaterialWrapper revitMaterial;
		// An invalid material ID falls back to the Walls category material, even for floor, roof
		// or ceiling layers.
		if (revitMaterialId == ElementId.InvalidElementId)
		{
			revitMaterial = document.GetCategory(BuiltInCategory.OST_Walls).Material;
		}
		else
		{
			revitMaterial = (IMaterialWrapper)document.GetElement(revitMaterialId);
		}

		// When no material resolves, the layer gets no entry for this part and nothing is
		// reported.
		if (revitMaterial is null)
		{
			return;
		}

		// Internal lengths are in feet; a layer of 0.65617 ft rounds to 200 mm here.
		var revitMillimeters = Math.Round(UnitUtils.ConvertFromInternalUnits(thickness, UnitTypeId.Millimeters), Digits.LOW);
		var metricThickness = thickness.ToMeters();

		// The prefix carries the rounded thickness, so one Revit material used at 200 mm and at
		// 12.5 mm yields two materials, "mat-200-1" and "mat-12.5-1". Invariant formatting keeps
		// the decimal point as '.' whatever the current culture.
		var materialId = GetId(FormattableString.Invariant($"mat-{revitMillimeters}-"), (int)revitMaterialId.Value);

		// A material is written once per ID, but every layer that uses it still gets its own
		// reference below.
		if (GBXml.Materials.All(m => m.Id != materialId))
		{
			Material material = new(materialId)
			{
				Name = FormattableString.Invariant($"{revitMaterial.Name}: {revitMillimeters} [mm]"),
				Thickness = new()
				{
					Value = metricThickness,
				},
			};

			var th = ((IPropertySetElementWrapper)document.GetElement(revitMaterial.ThermalAssetId))?.GetThermalAsset();
			if (th is not null)
			{
				// The R-value is computed from the internal-unit thickness, not from the metric
				// value above.
				var rValue = GBXmlUtils.GetRValue(th.ThermalConductivity, thickness);
				material.RValue = new()
				{
					Value = rValue,
				};

				// Metric thermal conductivity
				var kmetric = UnitUtils.ConvertFromInternalUnits(th.ThermalConductivity, UnitTypeId.WattsPerMeterKelvin);
				material.Conductivity = new()
				{
					Value = Math.Round(kmetric, Digits.MEDIUM),
				};

				// Metric density
				var rhometric = UnitUtils.ConvertFromInternalUnits(th.Density, UnitTypeId.KilogramsPerCubicMeter);
				material.Density = new()
				{
					Value = Math.Round(rhometric),
				};

				// Metric specific heat
				var c = GBXmlUtils.GetMaterialSpecificHeat(th.SpecificHeat);
				material.SpecificHeat = new()
				{
					Value = Math.Round(c, Digits.LOW),
				};
			}

			GBXml.Materials.Add(material);
		}

		layer.MaterialIdList.Add(new()
		{
			MaterialIdRef = materialId,
		});
	}

	protected void AddWindowTypeIfNotExists(string windowTypeId, IFamilySymbolWrapper familySymbol)
	{
		if (string.IsNullOrEmpty(windowTypeId))
		{
			throw new ArgumentException("Value cannot be null or empty.", nameof(windowTypeId));
		}

		if (familySymbol is null)
		{
			throw new ArgumentNullException(nameof(familySymbol));
		}

		// Check if window type has been already added
		if (GBXml.WindowTypes.All(wt => wt.Id != windowTypeId))
		{
			var name = familySymbol.FamilyName + ": " + familySymbol.Name;
			var description = $"{name} [{familySymbol.Id.Value}]";

			// Infer a type of window based on the material class that is tagged to it.
			CarpentryType type = default;
			// The family category is compared numerically with the built-in categories. Families
			// in other categories keep the default type.
			switch ((BuiltInCategory)familySymbol.Family.FamilyCategoryId.Value)
			{
				case BuiltInCategory.OST_Doors:
					foreach (var materialId in familySymbol.GetMaterialIds(false))
					{
						var material = (IMaterialWrapper)document.GetElement(materialId);
						// Doors with a glass material class are exported as windows. The set
						// compares case-insensitively under the current culture.
						if ((material is not null) && this.glassMaterialClasses.Contains(material.MaterialClass))
						{
							type = CarpentryType.Window;
							// This break leaves only the material loop, so the category switch
							// still reaches the check below.
							break;
						}
					}

					if (type == default)
					{
						type = CarpentryType.Door;
					}

					break;
				case BuiltInCategory.OST_Windows:
					type = CarpentryType.Window;
					break;
			}

			// A missing parameter counts as no analytic construction.
			var analyticConstruction = familySymbol.get_Parameter(BuiltInParameter.CASEWORK_ANALYTIC_CONSTRUCTION_PARAM)?.AsString() ?? string.Empty;

			// Baseline data - all these values are replaced by the matched type AnalyticConstruction if it exists.
			WindowType windowType = new(windowTypeId)
			{
				Name = name,
				Description = description,
				Type = type,
				AnalyticConstruction = analyticConstruction,
				MarkedForExport = this.elementTypeIds.Contains(familySymbol.Id),
			};

			var thProps = familySymbol.GetThermalProperties();
			if (!string.IsNullOrEmpty(analyticConstruction))
			{
				// Find the construction based on the analytic construction name
				var analyticWindow = constructions.WindowTypes.FirstOrDefault(wt => wt.Name == analyticConstruction);
				if (analyticWindow is not null)
				{
					// The template is deep-cloned so the shared constructions model is never
					// changed. The identity fields and the export flag are then taken from this
					// family symbol, not from the template.
					var keepMark = windowType.MarkedForExport;
					windowType = analyticWindow.DeepClone();
					windowType.Name = name;
					windowType.Description = description;
					windowType.Id = windowTypeId;
					windowType.Type = type;
					windowType.AnalyticConstruction = analyticConstruction;
					windowType.MarkedForExport = keepMark;
				}

				// The family's own thermal values are applied only when an analytic construction
				// name is set, whether or not a template matched.
				if (thProps is not null)
				{
					// If it exists we overrride these values
					windowType.UValue = new()
					{
						Value = Math.Round(thProps.HeatTransferCoefficient, Digits.HIGH),
					};
					// This appends, so any coefficients already in a cloned template remain next
					// to the new one.
					windowType.SolarHeatGainCoeffs.Add(new()
					{
						Value = thProps.SolarHeatGainCoefficient,
					});
					windowType.Transmittance = new()
					{
						Value = thProps.VisualLightTransmittance,
					};
				}
			}

			var carpentry = familySymbol.get_Parameter(SharedParameters.Carpentry)?.AsString();
			// A blank carpentry value leaves whatever the baseline or the template set.
			if (!string.IsNullOrWhiteSpace(carpentry))
			{
				windowType.PleiadesCarpentry = carpentry;
			}

			GBXml.WindowTypes.Add(windowType);
		}
	}

	protected void AddConstruction(IElementTypeWrapper originatingElementType, string constructionId, string layerId)
	{
		if (originatingElementType is null)
		{
			throw new ArgumentNullException(nameof(originatingElementType));
		}

		if (string.IsNullOrWhiteSpace(constructionId))
		{
			throw new ArgumentException("Value cannot be null or whitespace.", nameof(constructionId));
		}

		if (string.IsNullOrWhiteSpace(layerId))
		{
			throw new ArgumentException("Value cannot be null or whitespace.", nameof(layerId));
		}

		var name = originatingElementType.FamilyName + ": " + originatingElementType.Name;
		var description = $"{name} [{originatingElementType.Id.Value}]";
		var compoParam = originatingElementType.get_Parameter(SharedParameters.Composition);

		Construction construction = new(constructionId)
		{
			LayerId = new()
			{
				LayerIdRef = layerId,
			},
			Name = name,
			Description = description,
			MarkedForExport = this.elementTypeIds.Contains(originatingElementType.Id),
		};

		WallLocationLineType wallLocationLineType = default;
		var wallLayerIndex = -1;
		var wallLocParam = originatingElementType.get_Parameter(SharedParameters.WallLocation);
		if (wallLocParam is not null)
		{
			// Only these exact strings are recognised; any other value, and a missing parameter,
			// gives Center.
			switch (wallLocParam.AsString())
			{
				case "Nu fini: Intérieur":
					wallLocationLineType = WallLocationLineType.Interior;
					break;
				case "Nu fini: Extérieur":
					wallLocationLineType = WallLocationLineType.Exterior;
					break;
				case "Layer":
					wallLocationLineType = WallLocationLineType.Layer;
					break;
				default:
					wallLocationLineType = WallLocationLineType.Center;
					break;
			}
		}
		else
		{
			wallLocationLineType = WallLocationLineType.Center;
		}

		if (wallLocationLineType == WallLocationLineType.Layer)
		{
			// The layer index is read only for the Layer line type; otherwise, or when the
			// parameter is missing, it stays −1.
			wallLayerIndex = originatingElementType.get_Parameter(SharedParameters.LayerIndex)?.AsInteger() ?? -1;
		}

		construction.WallLocationLine = wallLocationLineType;
		construction.WallLocationLayerIndex = wallLayerIndex;

		var composition = compoParam?.AsString();
		if (!string.IsNullOrWhiteSpace(composition))
		{
			construction.PleiadesComposition = composition;
		}

		// Perhaps for gbXMLs and specially for pre-2021 gbXMLs would have to add other parameters, like RoughnessValueEnum
		// However even the Windows gbXML export doesn't do that so it's safe to ignore those for us as well.
		switch (originatingElementType)
		{
			case ICeilingTypeWrapper ceiling:
				// If reading the thermal properties throws, U-value, absorptance and roughness
				// stay unset, but the kind is still assigned.
				try
				{
					var thermalProperties = ceiling.ThermalProperties;
					// Thermal values are written only when the coefficient differs from 1e30.
					if (ceiling.ThermalProperties.HeatTransferCoefficient != 1e30)
					{
						construction.UValue = new()
						{
							Value = Math.Round(thermalProperties.HeatTransferCoefficient, Digits.HIGH),
						};
						construction.Absorptance = new()
						{
							Value = Math.Round(thermalProperties.Absorptance, Digits.HIGH),
						};
						construction.Roughness = new()
						{
							Value = (RoughnessValueEnum)thermalProperties.Roughness,
						};
					}
				}
				catch (Autodesk.Revit.Exceptions.InvalidOperationException)
				{
				}

				construction.Kind = ConstructionKind.Ceiling;
				break;
			case IFloorTypeWrapper floor:
				try
				{
					var thermalProperties = floor.ThermalProperties;
					if (floor.ThermalProperties.HeatTransferCoefficient != 1e30)
					{
						construction.UValue = new()
						{
							Value = Math.Round(thermalProperties.HeatTransferCoefficient, Digits.HIGH),
						};
						construction.Absorptance = new()
						{
							Value = Math.Round(thermalProperties.Absorptance, Digits.HIGH),
						};
						construction.Roughness = new()
						{
							Value = (RoughnessValueEnum)thermalProperties.Roughness,
						};
					}
				}
				catch (Autodesk.Revit.Exceptions.InvalidOperationException)
				{
				}

				construction.Kind = ConstructionKind.Floor;
				break;
			case IRoofTypeWrapper roof:
				if (roof.ThermalProperties is not null && roof.ThermalProperties.HeatTransferCoefficient != 1e30)
				{
					construction.UValue = new()
					{
						Value = Math.Round(roof.ThermalProperties.HeatTransferCoefficient, Digits.HIGH),
					};
					construction.Absorptance = new()
					{
						Value = Math.Round(roof.ThermalProperties.Absorptance, Digits.HIGH),
					};
					construction.Roughness = new()
					{
						Value = (RoughnessValueEnum)roof.ThermalProperties.Roughness,
					};
				}

				construction.Kind = ConstructionKind.Roof;
				break;
			case IWallTypeWrapper wall:
				if (wall.ThermalProperties is not null && wall.ThermalProperties.HeatTransferCoefficient != 1e30)
				{
					construction.UValue = new()
					{
						Value = Math.Round(wall.ThermalProperties.HeatTransferCoefficient, Digits.HIGH),
					};
					construction.Absorptance = new()
					{
						Value = Math.Round(wall.ThermalProperties.Absorptance, Digits.HIGH),
					};
					construction.Roughness = new()
					{
						Value = (RoughnessValueEnum)wall.ThermalProperties.Roughness,
					};
				}

				// The wall kind is also cast by number and depends on matching enum values.
				construction.Kind = (ConstructionKind)wall.Kind;
				break;
		}

		GBXml.Constructions.Add(construction);
	}

	protected string GetOrAddConstructionId(IElementWrapper originatingElement)
	{
		if (originatingElement is null)
		{
			throw new ArgumentNullException(nameof(originatingElement));
		}

		// We do the Revit climbing to bring upstream the inner layers and constructions settings
		var originatingElementType = (IElementTypeWrapper)document.GetElement(originatingElement.GetTypeId());
		if (originatingElementType is null)
		{
			throw new NullVariableException(nameof(originatingElementType));
		}

		// Write a material and a layer without the thickness. If the layer has a compound
		// it will return the force overriden CompoundStructureOverride string. If it's a
		// simple type it's better to have a definite thickness (from the THICKNESS parameter) that we
		// can only compute using the wall instance for the time being
		// https://forge.autodesk.com/en/docs/gbxml/v6/developers_guide/examples/fileoutline/#layer
		var layerId = GetId("lay-", originatingElementType.Id.Value);

		// The major screw here is that we can only get the material accounting for the compound structure thining from the IHostObjAttributes
		// We do it here in the GBXmlBuilder to try to reduce coupling with the IElementAttributeAccessWrapper
		var isHostObjAttributes = originatingElementType is IHostObjAttributesWrapper;
		if (!isHostObjAttributes)
		{
			// Types that are not host attributes get no layer or construction, and callers receive
			// an empty string.
			return string.Empty;
		}

		// The layer is registered before the construction that points to it through layerId.
		AddLayerIfNotExists(layerId, (IHostObjAttributesWrapper)originatingElementType);

		// Not 100% sure its possible to have a Construction of more than one layer using Revit
		var constructionId = GetId("cons-", originatingElementType.Id.Value);

		// Check if construction has been already added
		if (GBXml.Constructions.All(c => c.Id != constructionId))
		{
			AddConstruction(originatingElementType, constructionId, layerId);
		}

		// We return the construction ID back to the Space or Surface
		return constructionId;
	}

	/// <summary>
	/// Creates the Main Model that is needed to export more consistent gbXml data. This alone changes how some of the output file data
	/// is created, in our case we make sure that spaces or rooms receive their material finishings as they are needed.
	/// </summary>
	protected IEnergyAnalysisDetailModelWrapper CreateEnergyAnalysisDetailModel(IEnergyDataSettingsWrapper? energyDataSettings)
	{
		IEnergyAnalysisDetailModelWrapper energyModel;
		if (energyDataSettings is not null)
		{
			// The energy settings are changed before the analysis model is rebuilt below.
			energyDataSettings.BuildingEnvelopeDeterminationMethod = gbXMLExportBuildingEnvelope.UseFunctionParameter;

			using IFilteredElementCollectorWrapper collector = this.document.NewFilteredElementCollector();
			collector.WhereElementIsNotElementType();
			collector.WherePasses(new Autodesk.Revit.DB.Mechanical.SpaceFilter());
			// If any Space has a location, spaces are exported; otherwise rooms are.
			var calculateQuantitities = collector.Any(e => e.Location is not null);

			energyDataSettings.ExportCategory =
				calculateQuantitities
					? new ElementId(BuiltInCategory.OST_MEPSpaces)
					: new ElementId(BuiltInCategory.OST_Rooms);
			energyDataSettings.ExportComplexity = gbXMLExportComplexity.ComplexWithMullionsAndShadingSurfaces;
		}

		// An existing main model is deleted, so the model returned is always the new one built
		// with these options.
		energyModel = this.document.GetMainEnergyAnalysisDetailModel();
		if (energyModel is not null)
		{
			this.document.Delete(energyModel.Id);
			energyModel = null;
		}

		using var options = new EnergyAnalysisDetailModelOptions
		{
			EnergyModelType = EnergyModelType.SpatialElement,
			Tier = EnergyAnalysisDetailModelTier.Final,
			SimplifyCurtainSystems = true,
		};

		try
		{
			energyModel = this.document.NewEnergyAnalysisDetailModel(options);
		}
		catch (Autodesk.Revit.Exceptions.ArgumentException e) when (e.HResult == -2146233088)
		{
			throw new UserErrorException("Le modèle pour l'analyse énergétique ne peut pas être créé car il n'y a pas d'élément spatial dans le document.", e)
			{
				Instructions = "Vous devez créer des pièces ou des espaces pour exporter vers Pleiades BIM."
			};
		}

		return energyModel;
	}
}
