/*
 * Checks the rules that turn a type's mapping into export data, each test on a fresh model. The
 * builder theory writes shared parameters on the wall type inside a transaction and builds the
 * gbXML for one room and that type. It then reads where the south segment lands and which
 * composition its construction carries. The mapping tests set Pleiades or Revit choices on a
 * MappingViewModel and read back the offset, location line and layer it derives. The filter test
 * sorts the model's types into carpentry and compositions, and the last test pins the unit
 * conversions and their range checks.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Brameria.gbXML2d;
using Brameria.Wrappers.Revit;
using Xunit;

namespace Brameria.Tests;

public class ExportRulesTests
{
    /// <summary>
    /// Runs the add-in startup once, on a new controlled application, before the first test of the
    /// class.
    /// </summary>
    static ExportRulesTests() => new Application().OnStartup(new UIControlledApplication());

    /// <summary>
    /// xUnit builds a new instance for each test, so each test edits its own model and no change
    /// leaks between cases.
    /// </summary>
    private readonly ExportModel model = new();

    /// <summary>
    /// Each row gives the type's location line, layer index, composition and offset, and the Y that
    /// both points of the south segment should get: 0 on the wall axis, +0.15 on the interior face
    /// and −0.15 on the exterior face. A set offset replaces the face position, as in the fifth
    /// row, and a Layer line with a null index lands at −0.15, like the exterior face.
    /// </summary>
    [Theory]
    [InlineData("Axe du mur", -1, "", 0.0, 0)]
    [InlineData("Nu fini: Intérieur", -1, "", 0.0, 0.15)]
    [InlineData("Nu fini: Extérieur", -1, "", 0.0, -0.15)]
    [InlineData("Layer", 1, "", 0.0, 0.05)]
    [InlineData("Nu fini: Extérieur", -1, "Mur ossature bois", 0.1, -0.1)]
    [InlineData("Layer", null, "", 0.0, -0.15)]
    [InlineData("Nu fini: Intérieur", -1, "Mur ossature bois", null, 0.15)]
    public void Builder_OffsetsTheWallSegmentAsTheTypeMappingSays(string wallLocation, int? layerIndex, string composition, double? wallOffset, double expectedY)
    {
        var document = new DocumentWrapper(model.Document);
        var categories = SharedParameters.GetCategories(SharedParameters.Composition);
        // Creating and setting parameters changes the document, which needs an open transaction,
        // and Commit makes the values visible to the builder.
        using (var transaction = new Transaction(model.Document, "Correspondance"))
        {
            transaction.Start();
            // A null index or offset: the type lacks that parameter, as when its composition came from the library command.
            foreach (var guid in new[] { SharedParameters.Composition, SharedParameters.WallLocation, SharedParameters.LayerIndex, SharedParameters.WallOffset })
                if ((guid != SharedParameters.LayerIndex || layerIndex != null) && (guid != SharedParameters.WallOffset || wallOffset != null))
                    document.CreateTypeSharedParameterIfNotExists(guid, categories);
            model.WallType.get_Parameter(SharedParameters.Composition).Set(composition);
            model.WallType.get_Parameter(SharedParameters.WallLocation).Set(wallLocation);
            // The null-conditional skips the set when the parameter was not created above; on a
            // created parameter, a null row value becomes 0.
            model.WallType.get_Parameter(SharedParameters.LayerIndex)?.Set(layerIndex ?? 0);
            model.WallType.get_Parameter(SharedParameters.WallOffset)?.Set(ExportModel.M(wallOffset ?? 0));
            transaction.Commit();
        }

        // Only the living room and this one wall type are passed, so the export holds just what
        // the row configures.
        var builder = new GBXml2dBuilder(document, "Constructions.xml", new[] { model.Living.Id }, new[] { model.WallType.Id });
        builder.Build();

        var south = builder.GBXml.Campus.Building.Segments[0];
        // Rounding to six digits absorbs floating error from unit conversions before comparing
        // with the row's value.
        Assert.Equal(new[] { expectedY, expectedY }, south.CartesianPoints.Select(p => Math.Round(p.Coordinates[1], 6)));
        // An empty composition must come out as no Pleiades composition at all, not as an empty
        // string.
        Assert.Equal(composition == "" ? null : composition, builder.GBXml.Constructions.Single(c => c.Id == south.ConstructionIdRef).PleiadesComposition);
    }

    [Theory]
    [InlineData(-1, 0, "Axe du mur", "")]
    [InlineData(0, 0.16, "Nu fini: Extérieur", "")]
    [InlineData(2, -0.06, "Layer", "Béton")]
    [InlineData(3, -0.16, "Nu fini: Intérieur", "")]
    public void Mapping_FollowsTheChosenComposition(int pleiadesWallLocationLine, double expectedOffset, string expectedLocation, string expectedLayer)
    {
        var mapping = NewMappingViewModel();
        mapping.PleiadesName = "Mur béton isolé";
        mapping.PleiadesLayer = new[] { "Enduit", "Béton", "Isolant" };
        mapping.PleiadesLayerThickness = new[] { 0.02f, 0.2f, 0.1f };
        mapping.PleiadesWallLocationLine = pleiadesWallLocationLine;

        // Offsets are compared to six decimals because they come from float thicknesses.
        Assert.Equal(expectedOffset, mapping.WallOffset, 6);
        Assert.Equal(expectedLocation, mapping.CalculatedRevitWallLocationLine);
        Assert.Equal(expectedLayer, mapping.CalculatedLayerName);
    }

    /// <summary>
    /// With no Pleiades composition, the Revit choice drives the result and the offset stays 0. An
    /// out-of-range index 5 is refused and index 1 (Béton) stays, while −1 clears the layer name. A
    /// face line makes the layer read-only and empty.
    /// </summary>
    [Fact]
    public void Mapping_WithoutComposition_KeepsTheRevitChoice_AndItsLayer()
    {
        var mapping = NewMappingViewModel();
        mapping.PleiadesName = "Aucun";
        mapping.PleiadesLayerThickness = new[] { 0.2f };

        mapping.RevitWallLocationLine = "Layer";
        Assert.Equal((0.0, "Layer", 1, "Béton"), (mapping.WallOffset, mapping.CalculatedRevitWallLocationLine, mapping.LayerIndex, mapping.RevitLayer));
        mapping.LayerIndex = 5;
        Assert.Equal((1, "Béton"), (mapping.LayerIndex, mapping.RevitLayer));
        mapping.LayerIndex = -1;
        Assert.Equal("", mapping.RevitLayer);
        mapping.RevitWallLocationLine = "Nu fini: Intérieur";
        Assert.Equal(("Nu fini: Intérieur", false, ""), (mapping.CalculatedRevitWallLocationLine, mapping.IsLayerEditable, mapping.RevitLayer));
    }

    [Fact]
    public void Filters_SortTypesIntoCarpentryAndComposition_AndSelectThem()
    {
        var curtainWallType = model.Document.Add(new WallType { Name = "Mur-rideau", FamilyName = "Mur-rideau", Kind = WallKind.Curtain });
        model.Document.Add(new Wall { WallType = curtainWallType, LevelId = model.Ground.Id });

        // The room and window IDs passed in are the initial selection, which RoomIds and
        // ElementTypeIds echo back.
        var viewModel = new FiltersViewModel(new DocumentWrapper(model.Document), new[] { model.Living.Id }, new[] { model.WindowSymbol.Id }, IntPtr.Zero);

        // The curtain wall type is expected with the window and door under carpentry, while basic
        // wall, floor and roof types go under compositions; both lists come in alphabetical order.
        Assert.Equal(new[] { "Fenêtre : 120 x 100", "Mur-rideau : Mur-rideau", "Porte : 90 x 210" }, viewModel.CarpentryMappings.Select(m => m.RevitName));
        Assert.Equal(new[] { "Mur de base : Béton 20 + isolant 10", "Sol : Dalle 20", "Toit de base : Toiture isolée" }, viewModel.CompositionMappings.Select(m => m.RevitName));
        Assert.Equal(new[] { model.Living.Id }, viewModel.RoomIds);
        Assert.Equal(new[] { model.WindowSymbol.Id }, viewModel.ElementTypeIds);

        viewModel.SelectAllCarpentryItemsCommand.Execute(null);
        viewModel.UnselectAllSpatialElementsCommand.Execute(null);
        Assert.Equal(3, viewModel.ElementTypeIds.Count());
        Assert.Empty(viewModel.RoomIds);

        // A name is set first so the assertion shows that the interior command also clears it.
        viewModel.CompositionMappings[0].PleiadesName = "Mur béton isolé";
        viewModel.SelectAllInteriorItemsCommand.Execute(null);
        Assert.All(viewModel.CompositionMappings, m => Assert.Equal(("", "Nu fini: Intérieur"), (m.PleiadesName, m.RevitWallLocationLine)));
    }

    /// <summary>
    /// Each line checks one conversion with its numbers: 1e-9 rounds to 0 m, π rad is 180° and 6 m
    /// × 4 m is 24 m². In addition, 0.2 m of a 2.3 W/(m·K) material gives R = 0.2 / 2.3 ≈
    /// 0.0869565, and negative inputs are refused.
    /// </summary>
    [Fact]
    public void GBXmlUtils_ConvertsToTheGbXmlUnits()
    {
        Assert.Equal(2.5, ExportModel.M(2.5).ToMeters());
        Assert.Equal(0, 1e-9.ToMeters());
        Assert.Equal(180, Math.PI.ToDecimalDegrees());
        Assert.Equal(24, GBXmlUtils.ToSquareMeters(ExportModel.M(6) * ExportModel.M(4)));
        Assert.Equal(0.0869565, GBXmlUtils.GetRValue(UnitUtils.ConvertToInternalUnits(2.3, UnitTypeId.WattsPerMeterKelvin), ExportModel.M(0.2)));
        Assert.Throws<ArgumentOutOfRangeException>(() => GBXmlUtils.GetRValue(-1, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => GBXmlUtils.GetMaterialSpecificHeat(-1));
    }

    /// <summary>
    /// Builds the mapping of a basic wall type on the wall axis with no Pleiades name; the last
    /// array holds the Revit type's own layers, which the Revit layer index reads from.
    /// </summary>
    private static MappingViewModel NewMappingViewModel() =>
        new(new Mapping("Mur de base : Béton", new ElementId(1), "", "Axe du mur", ""), "Murs", (LibraryFunctionCompo)Library.SelectComposition, IntPtr.Zero, new[] { "Enduit", "Béton", "Isolant" });
}
