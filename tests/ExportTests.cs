/*
 * Runs the export command end to end on the sample model and reads the written gbXML back. The
 * factory given to the command supplies the filters window and the save dialog. It builds a real
 * FiltersViewModel from the selection the command hands it, lets the test change choices, then
 * reports a fixed window result. The first test checks storeys, spaces, segments, openings,
 * constructions and the carpentry written back to the type, then runs again to see the earlier
 * room selection handed back. The second checks that a given path skips the save dialog and that a
 * cancelled window leaves no file and no parameters.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Brameria.ExportGBXml2d;
using Brameria.gbXML;
using Brameria.gbXML2d;
using Brameria.Wrappers.Revit;
using Xunit;

namespace Brameria.Tests;

public class ExportTests
{
    static ExportTests() => new Application().OnStartup(new UIControlledApplication());

    private readonly ExportModel model = new();

    [Fact]
    public void Export_WritesTheChosenRoomsAndTypes_AndRemembersTheChoice()
    {
        // Each run writes into its own new temporary folder, so a file left by another test cannot
        // satisfy the reads.
        var fileName = Path.Combine(TestModel.NewTemporaryDirectory(), "Maison.xml");
        // The choices leave the bedroom out of the export, put the concrete wall type on its
        // interior face and give the window type a Pleiades carpentry.
        var factory = new FakeFactory(fileName, viewModel =>
        {
            viewModel.SpatialElements.Single(s => s.SpatialElementName == "Chambre").IsChecked = false;
            viewModel.CompositionMappings.Single(m => m.RevitName == "Mur de base : Béton 20 + isolant 10").RevitWallLocationLine = "Nu fini: Intérieur";
            viewModel.CarpentryMappings.Single(m => m.RevitName == "Fenêtre : 120 x 100").PleiadesName = "Fenêtre PVC";
        });
        // The door type's width is zeroed while the instance carries 2.1 m by 0.9 m, and the door
        // assertions below expect the instance values.
        model.DoorSymbol.SetBuiltInParameter(BuiltInParameter.DOOR_WIDTH, 0.0);
        model.Door.SetFamilyParameter("OverallHeight", ExportModel.M(2.1));
        model.Door.SetFamilyParameter("OverallWidth", ExportModel.M(0.9));

        // Called with no path, the command asks the factory's save dialog, which answers with
        // fileName.
        Assert.Equal(Result.Succeeded, new ExportGBXml2dCommand(TestModel.NewCommandDataWrapper(model.Document), factory).Execute());

        var gbXml = new GenericXmlSerializer<GBXml2d>().Read(fileName)!;
        var building = gbXml.Campus.Building;
        Assert.Equal("Lyon", building.StreetAddress);
        // Storey levels are rounded because they pass through internal units.
        Assert.Equal(new[] { ("Niveau 0", 0.0), ("Niveau 1", 3.0) }, building.BuildingStoreys.Select(s => (s.Name, Math.Round(s.Level, 6))));
        var living = Assert.Single(building.BuildingStoreys[0].Spaces);
        Assert.Equal(("Séjour", "1", true), (living.Name, living.Number, living.MarkedForExport));
        Assert.Equal(24, living.Area, 6);
        Assert.Equal(4, Assert.Single(living.PlanarGeometry.PolyLoops).CartesianPoints.Count);
        // The unchecked bedroom still appears on the upper storey, but it is not marked for
        // export.
        Assert.False(Assert.Single(building.BuildingStoreys[1].Spaces).MarkedForExport);
        Assert.Single(building.BuildingStoreys[0].Floors);
        Assert.Single(building.Roofs);
        Assert.Single(building.BuildingStoreys[1].RoomSeparators);

        Assert.Equal(4, building.Segments.Count);
        var south = building.Segments[0];
        // The south segment runs from (0, 0.15, 0) to (6, 0.15, 0); the interior face line chosen
        // above moves it 0.15 off the axis, as in the builder theory of ExportRulesTests.
        Assert.Equal(new[] { 0.0, 0.15, 0.0, 6.0, 0.15, 0.0 }, south.CartesianPoints.SelectMany(p => p.Coordinates).Select(c => Math.Round(c, 6)));
        var window = Assert.Single(south.Openings);
        Assert.Equal(OpeningTypeEnum.OperableWindow, window.OpeningType);
        // The window is expected at position 0.25, 1.2 wide and 1.0 high, with a 0.9 sill.
        Assert.Equal((0.25, 1.2, 1.0, 0.9, 0.9), (window.RectangularGeometry.Position, Math.Round(window.RectangularGeometry.Width, 6), Math.Round(window.RectangularGeometry.Height, 6), Math.Round(window.RectangularGeometry.SillHeight, 6), Math.Round(window.RectangularGeometry.SillHeightParameterValue, 6)));
        var door = Assert.Single(building.Segments[3].Openings);
        Assert.Equal((OpeningTypeEnum.NonSlidingDoor, 2.1, 0.9), (door.OpeningType, Math.Round(door.RectangularGeometry.HeightParameterValue, 6), Math.Round(door.RectangularGeometry.WidthParameterValue, 6)));

        var wallConstruction = gbXml.Constructions.Single(c => c.Id == south.ConstructionIdRef);
        Assert.True(wallConstruction.MarkedForExport);
        Assert.Equal(WallLocationLineType.Interior, wallConstruction.WallLocationLine);
        var layer = gbXml.Layers.Single(l => l.Id == wallConstruction.LayerId.LayerIdRef);
        var materials = layer.MaterialIdList.Select(m => gbXml.Materials.Single(mat => mat.Id == m.MaterialIdRef)).ToList();
        // Material names carry the layer thickness, and the conductivities are 2.3 for concrete
        // and 0.035 for insulation.
        Assert.Equal(new[] { ("Béton: 200 [mm]", 2.3), ("Isolant: 100 [mm]", 0.035) }, materials.Select(m => (m.Name, m.Conductivity.Value)));
        var windowType = gbXml.WindowTypes.Single(w => w.Id == window.WindowTypeIdRef);
        Assert.Equal(("Fenêtre: 120 x 100", "Double vitrage 4/16/4", 2.8, true), (windowType.Name, windowType.AnalyticConstruction, windowType.UValue.Value, windowType.MarkedForExport));
        // The export writes the carpentry chosen in the window back to the window type's shared
        // parameter.
        Assert.Equal("Fenêtre PVC", model.WindowSymbol.get_Parameter(SharedParameters.Carpentry).AsString());

        // A second run with no changes shows the command handing the factory the room selection
        // kept from the first run, which is only the living room.
        var secondFactory = new FakeFactory(fileName, _ => { });
        new ExportGBXml2dCommand(TestModel.NewCommandDataWrapper(model.Document), secondFactory).Execute();
        Assert.Equal(new[] { model.Living.Id }, secondFactory.SelectedSpatialElementIds);
    }

    /// <summary>
    /// Passing the path to Execute must skip the save dialog, since this factory has no file name
    /// and throws if asked for one.
    /// </summary>
    [Fact]
    public void Export_ToTheModelerFile_AsksNoPath_AndACancelledWindowExportsNothing()
    {
        var fileName = Path.Combine(TestModel.NewTemporaryDirectory(), "Modeleur.xml");

        // A window result of false must end as Cancelled, with no file written and the composition
        // parameter never created on the wall type.
        Assert.Equal(Result.Cancelled, new ExportGBXml2dCommand(TestModel.NewCommandDataWrapper(model.Document), new FakeFactory(null!, _ => { }, false)).Execute(fileName));
        Assert.False(File.Exists(fileName));
        Assert.Null(model.WallType.get_Parameter(SharedParameters.Composition));

        Assert.Equal(Result.Succeeded, new ExportGBXml2dCommand(TestModel.NewCommandDataWrapper(model.Document), new FakeFactory(null!, _ => { })).Execute(fileName));
        Assert.Equal(4, new GenericXmlSerializer<GBXml2d>().Read(fileName)!.Campus.Building.Segments.Count);
    }

    /// <summary>
    /// Records the room selection the command passes so that a later run can check what was
    /// remembered; windowResult defaults to true, an accepted window.
    /// </summary>
    internal class FakeFactory(string fileName, Action<FiltersViewModel> choose, bool? windowResult = true) : IExportGBXml2dCommandFactory
    {
        public IList<ElementId>? SelectedSpatialElementIds { get; private set; }

        public IFiltersWindow NewFiltersWindow(IDocumentWrapper document, IList<ElementId>? selectedSpatialElementIds, IList<ElementId>? selectedElementTypeIds, IntPtr mainWindowHandle)
        {
            SelectedSpatialElementIds = selectedSpatialElementIds;
            var viewModel = new FiltersViewModel(document, selectedSpatialElementIds, selectedElementTypeIds, mainWindowHandle);
            choose(viewModel);
            return new FakeFiltersWindow(viewModel, windowResult);
        }

        /// <summary>
        /// A null fileName means the test expects no save dialog, so asking for one fails the test.
        /// </summary>
        public ISaveFileDialogWrapper NewSaveFileDialog() => new FakeSaveFileDialog(fileName ?? throw new InvalidOperationException("no save dialog expected"));
    }

    /// <summary>
    /// Exposes the view model's current selections as the window's result, so the choices made in
    /// choose reach the command.
    /// </summary>
    private class FakeFiltersWindow(FiltersViewModel viewModel, bool? result) : IFiltersWindow
    {
        public IEnumerable<ElementId> SpatialElementIds => viewModel.RoomIds;
        public IEnumerable<ElementId> ElementTypeIds => viewModel.ElementTypeIds;
        public FiltersViewModel ViewModel => viewModel;
        public bool? ShowModalDialog(IntPtr mainWindowHandle) => result;
    }

    private class FakeSaveFileDialog(string chosenFileName) : ISaveFileDialogWrapper
    {
        public string Filter { get; set; } = "";
        public string FileName { get; set; } = "";
        public string InitialDirectory { get; set; } = "";

        /// <summary>
        /// Always reports acceptance, after setting the path given to the constructor.
        /// </summary>
        public bool? ShowDialog()
        {
            FileName = chosenFileName;
            return true;
        }
    }
}
