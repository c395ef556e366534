// Revit's part, played on the Revit API stand-in: reads the add-in manifest, loads the add-in,
// calls OnStartup and prints the ribbon; given a button's text, opens a project document and
// runs that button's command as Revit does (availability class, then Execute).
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

// FindRoot climbs from the build output folder to the first ancestor holding Pleiades.txt, and
// throws DirectoryNotFoundException if none does.
var root = FindRoot();
// Only the first AddIn element of the manifest is read.
var manifest = XDocument.Load(Path.Combine(root, "src", "Pleiades.addin")).Root!.Element("AddIn")!;
// Needs the add-in built in Debug for net8.0-windows, since the DLL is read from that output
// folder.
var assemblyPath = Path.Combine(root, "src", "bin", "Debug", "net8.0-windows", manifest.Element("Assembly")!.Value);
var addInAssembly = Assembly.LoadFrom(assemblyPath);
var application = (IExternalApplication)Activator.CreateInstance(addInAssembly.GetType(manifest.Element("FullClassName")!.Value, true)!)!;

var controlledApplication = new UIControlledApplication();
Console.WriteLine($"OnStartup: {application.OnStartup(controlledApplication)}");
var buttons = new List<PushButton>();
// Keeps the push buttons in ribbon order, so the lookup below takes the first matching label.
foreach (var tab in controlledApplication.RibbonTabNames)
{
    Console.WriteLine($"Onglet \"{tab}\"");
    foreach (var panel in controlledApplication.GetRibbonPanels(tab))
    {
        Console.WriteLine($"  Groupe \"{panel.Name}\"");
        foreach (var button in panel.GetItems().OfType<PushButton>())
        {
            Console.WriteLine($"    Bouton \"{button.ItemText.Replace('\n', ' ')}\" : {button.ClassName} ({button.AvailabilityClassName})");
            buttons.Add(button);
        }
    }
}

if (args.Length == 0) return 0;

var text = string.Join(' ', args);
// Arguments are rejoined with spaces and compared with labels whose line breaks became spaces, so
// the label "A\nB" matches the arguments A B; the first match wins.
var pushButton = buttons.FirstOrDefault(b => b.ItemText.Replace('\n', ' ') == text);
if (pushButton == null)
{
    Console.WriteLine($"Aucun bouton \"{text}\".");
    return 1;
}

var document = new Document { Title = "Projet exemple.rvt", PathName = Path.Combine(Path.GetTempPath(), "Projet exemple.rvt") };
var uiApplication = new UIApplication(document.Application) { ActiveUIDocument = new UIDocument(document) };
// When IsCommandAvailable returns false, Execute is never called and the program still exits with
// 0.
var availability = (IExternalCommandAvailability)Activator.CreateInstance(addInAssembly.GetType(pushButton.AvailabilityClassName, true)!)!;
var isAvailable = availability.IsCommandAvailable(uiApplication, new CategorySet());
Console.WriteLine($"Disponible : {isAvailable}");
if (!isAvailable) return 0;

// The true argument also allows a non-public parameterless constructor.
var command = (IExternalCommand)Activator.CreateInstance(addInAssembly.GetType(pushButton.ClassName, true)!, true)!;
var message = string.Empty;
var result = command.Execute(new ExternalCommandData(uiApplication), ref message, new ElementSet());
// TrimEnd drops the trailing space when the message is empty.
Console.WriteLine($"Résultat : {result} {message}".TrimEnd());
return 0;

static string FindRoot()
{
    var directory = new DirectoryInfo(AppContext.BaseDirectory);
    while (directory != null && !File.Exists(Path.Combine(directory.FullName, "Pleiades.txt"))) directory = directory.Parent;
    return directory?.FullName ?? throw new DirectoryNotFoundException("Pleiades.txt");
}
