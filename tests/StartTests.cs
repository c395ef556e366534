/*
 * Checks the add-in startup and when its commands are available. OnStartup must create one ribbon
 * tab whose three panels hold push buttons naming the commands in order. Each button is gated by
 * ProjectOnlyAvailability, which allows a command only when an active document exists and is not a
 * family.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace Brameria.Tests;

public class StartTests
{
    [Fact]
    public void OnStartup_BuildsTheRibbon()
    {
        var controlledApplication = new UIControlledApplication();

        var result = new Application().OnStartup(controlledApplication);

        Assert.Equal(Result.Succeeded, result);
        var tab = Assert.Single(controlledApplication.RibbonTabNames);
        Assert.Equal("Pleiades 1.0", tab);
        // Each button is reduced to its panel name, text, command class and availability class, so
        // the whole ribbon compares in one assertion, in order.
        var buttons = controlledApplication.GetRibbonPanels(tab)
            .SelectMany(panel => panel.GetItems().OfType<PushButton>().Select(button => (panel.Name, button.ItemText, button.ClassName, button.AvailabilityClassName)))
            .ToList();
        var availability = typeof(ProjectOnlyAvailability).FullName;
        Assert.Equal(new[]
        {
            ("Bibliothèque Pleiades", "Compositions", typeof(WallFloorRoofLibraryExternalCommand).FullName, availability),
            ("Bibliothèque Pleiades", "Menuiseries", typeof(CarpentryLibraryExternalCommand).FullName, availability),
            ("Vers Pleiades Modeleur", "Exporter fichier", typeof(ExportGBXml2dExternalCommand).FullName, availability),
            ("Vers Pleiades Modeleur", "Ouvrir avec\nle modeleur", typeof(ExportGBXml2dPleiadesModelerExternalCommand).FullName, availability),
            ("Import résultats déperditions", "Depuis fichier", typeof(ImportXml.ImportXmlExternalCommand).FullName, availability),
            ("Import résultats déperditions", "Depuis dossier\nrésultats", typeof(ImportXml.ImportXmlDllExternalCommand).FullName, availability),
        }, buttons);
    }

    /// <summary>
    /// No active document, or a family document, disables the commands; only an open project
    /// enables them.
    /// </summary>
    [Theory]
    [InlineData(false, false, false)]
    [InlineData(true, true, false)]
    [InlineData(true, false, true)]
    public void ProjectOnlyAvailability_NeedsAProjectDocument(bool hasDocument, bool isFamilyDocument, bool expected)
    {
        var document = new Document { IsFamilyDocument = isFamilyDocument };
        var uiApplication = new UIApplication(document.Application);
        if (hasDocument) uiApplication.ActiveUIDocument = new UIDocument(document);

        Assert.Equal(expected, new ProjectOnlyAvailability().IsCommandAvailable(uiApplication, new CategorySet()));
    }
}
