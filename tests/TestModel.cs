using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Brameria.Wrappers.Revit;

namespace Brameria.Tests;

/// <summary>
/// Opens a project document in the Revit stand-in, as Revit hands it to a command.
/// </summary>
internal static class TestModel
{
    /// <summary>
    /// Command data whose active document is the given one, as Revit passes it.
    /// </summary>
    public static ExternalCommandData NewCommandData(Document document) =>
        new(new UIApplication(document.Application) { ActiveUIDocument = new UIDocument(document) });

    public static IExternalCommandDataWrapper NewCommandDataWrapper(Document document) =>
        new ExternalCommandDataWrapper(NewCommandData(document));

    public static string NewTemporaryDirectory()
    {
        // A new GUID per call gives each test its own folder, so files never collide.
        var directory = Path.Combine(Path.GetTempPath(), "brameria-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(directory);
        return directory;
    }
}
