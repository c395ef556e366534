/*
 * Checks the shared-parameter helpers behind the Pleiades library commands. A selection filter
 * built from a parameter's categories decides which picked elements qualify, and GetCategories
 * maps each library parameter to its categories. The document wrapper binds a parameter to the
 * types of given categories, widening the binding on a later call while keeping set values.
 * Binding a type parameter that is already bound to instances is refused.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Brameria.Exceptions;
using Brameria.Wrappers.Revit;
using Xunit;

namespace Brameria.Tests;

public class LibraryTests
{
    private readonly Document document = new() { Title = "Projet" };

    [Fact]
    public void SelectionFilter_AllowsTheParameterCategories_AndCurtainWallsWhenAsked()
    {
        var curtainWall = document.Add(new Wall());
        curtainWall.WallType = document.Add(new WallType { Kind = WallKind.Curtain });
        var basicWall = document.Add(new Wall());
        basicWall.WallType = document.Add(new WallType());
        var window = document.Add(new FamilyInstance { BuiltInCategory = BuiltInCategory.OST_Windows });
        var room = document.Add(new Room());

        // The second argument true also admits curtain walls to the carpentry filter, while a
        // basic wall and a room stay out.
        var carpentryFilter = new LibraryFunctionSelectionFilter(SharedParameters.GetCategories(SharedParameters.Carpentry), true);
        var compositionFilter = new LibraryFunctionSelectionFilter(SharedParameters.GetCategories(SharedParameters.Composition));

        Assert.True(carpentryFilter.AllowElement(window));
        Assert.True(carpentryFilter.AllowElement(curtainWall));
        Assert.False(carpentryFilter.AllowElement(basicWall));
        Assert.False(carpentryFilter.AllowElement(room));
        Assert.True(compositionFilter.AllowElement(basicWall));
        Assert.False(compositionFilter.AllowElement(window));
    }

    [Fact]
    public void GetCategories_OfEachLibraryParameter()
    {
        Assert.Equal(new[] { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Floors, BuiltInCategory.OST_Roofs }, SharedParameters.GetCategories(SharedParameters.Composition));
        Assert.Equal(new[] { BuiltInCategory.OST_Doors, BuiltInCategory.OST_Windows }, SharedParameters.GetCategories(SharedParameters.Carpentry));
        // A parameter outside the library, such as HotPower, has no categories and throws.
        Assert.Throws<ArgumentOutOfRangeException>(() => SharedParameters.GetCategories(SharedParameters.HotPower));
    }

    [Fact]
    public void CreateTypeSharedParameter_BindsItFromPleiadesTxt_ThenAddsAMissingCategory()
    {
        var wallType = document.Add(new WallType());
        var floorType = document.Add(new FloorType());
        var wall = document.Add(new Wall { WallType = wallType });
        var wrapper = new DocumentWrapper(document);
        // Binding changes the document, so it runs inside an open transaction.
        using var transaction = new Transaction(document, "Test");
        transaction.Start();

        wrapper.CreateTypeSharedParameterIfNotExists(SharedParameters.Composition, new[] { BuiltInCategory.OST_Walls });

        var parameter = wallType.get_Parameter(SharedParameters.Composition);
        Assert.Equal("Pleiades Composition", parameter.Definition.Name);
        // The parameter lands on the type only, not on wall instances nor on floor types, which
        // lie outside the requested categories.
        Assert.Null(wall.get_Parameter(SharedParameters.Composition));
        Assert.Null(floorType.get_Parameter(SharedParameters.Composition));
        // The application's shared parameters file path must still be empty after the binding.
        Assert.Equal("", document.Application.SharedParametersFilename ?? "");

        parameter.Set("Mur béton 20 cm");
        // A second call with floors added must extend the binding and keep the value already set
        // on the wall type.
        wrapper.CreateTypeSharedParameterIfNotExists(SharedParameters.Composition, new[] { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Floors });

        Assert.NotNull(floorType.get_Parameter(SharedParameters.Composition));
        Assert.Equal("Mur béton 20 cm", wallType.get_Parameter(SharedParameters.Composition).AsString());
    }

    [Fact]
    public void CreateTypeSharedParameter_RefusesAParameterBoundToInstances()
    {
        var wrapper = new DocumentWrapper(document);
        using var transaction = new Transaction(document, "Test");
        transaction.Start();
        // The same parameter is first bound to instances, so the type binding that follows must
        // fail with a user error.
        wrapper.CreateInstanceSharedParameterIfNotExists(SharedParameters.Composition, new[] { BuiltInCategory.OST_Walls });

        var exception = Assert.Throws<UserErrorException>(() =>
            wrapper.CreateTypeSharedParameterIfNotExists(SharedParameters.Composition, new[] { BuiltInCategory.OST_Walls }));

        Assert.Contains("associé aux occurrences", exception.Message);
    }
}
