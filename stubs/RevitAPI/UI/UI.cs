// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using Autodesk.Revit.DB;
using RevitArgumentException = Autodesk.Revit.Exceptions.ArgumentException;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// Models Revit's UI layer in memory. Ribbon tabs, panels and push buttons are kept in lists
    /// keyed by name, and duplicate names are rejected. Task dialogs are recorded and echoed to the
    /// console instead of being shown.
    /// </summary>
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData() { }
        public ExternalCommandData(UIApplication application) => Application = application;
        public UIApplication Application { get; set; }
    }

    public class UIApplication
    {
        public UIApplication(ApplicationServices.Application application) => Application = application ?? throw new ArgumentNullException(nameof(application));
        public ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; set; }
        /// <summary>
        /// Always zero here, unlike Revit, which returns the handle of its main window.
        /// </summary>
        public IntPtr MainWindowHandle => IntPtr.Zero;
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document ?? throw new ArgumentNullException(nameof(document));
            Selection = new Selection.Selection(document);
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }
    }

    public class UIControlledApplication
    {
        private readonly List<string> tabs = new();
        private readonly Dictionary<string, List<RibbonPanel>> panels = new();

        public IReadOnlyList<string> RibbonTabNames => tabs.AsReadOnly();

        public void CreateRibbonTab(string tabName)
        {
            if (string.IsNullOrEmpty(tabName)) throw new RevitArgumentException("The tab name must not be empty.");
            if (panels.ContainsKey(tabName)) throw new RevitArgumentException($"The tab '{tabName}' already exists.");
            tabs.Add(tabName);
            panels[tabName] = new List<RibbonPanel>();
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            var tabPanels = PanelsOf(tabName);
            if (string.IsNullOrEmpty(panelName)) throw new RevitArgumentException("The panel name must not be empty.");
            if (tabPanels.Any(p => p.Name == panelName)) throw new RevitArgumentException($"The panel '{panelName}' already exists in the tab '{tabName}'.");
            var panel = new RibbonPanel(panelName);
            tabPanels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels(string tabName) => PanelsOf(tabName).ToList();

        private List<RibbonPanel> PanelsOf(string tabName) =>
            tabName != null && panels.TryGetValue(tabName, out var tabPanels) ? tabPanels : throw new RevitArgumentException($"The tab '{tabName}' does not exist.");
    }

    public class RibbonPanel
    {
        private readonly List<RibbonItem> items = new();

        internal RibbonPanel(string name) => Name = name;

        public string Name { get; }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            if (itemData == null) throw new ArgumentNullException(nameof(itemData));
            if (items.Any(i => i.Name == itemData.Name)) throw new RevitArgumentException($"An item named '{itemData.Name}' already exists in the panel '{Name}'.");
            // Only push buttons are supported here; other item data, such as pulldown buttons,
            // throws NotSupportedException, whereas Revit accepts them.
            var item = itemData switch
            {
                PushButtonData pushButtonData => new PushButton(pushButtonData),
                _ => throw new NotSupportedException()
            };
            items.Add(item);
            return item;
        }

        public IList<RibbonItem> GetItems() => items.ToList();
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name) => Name = !string.IsNullOrEmpty(name) ? name : throw new RevitArgumentException("The item name must not be empty.");
        public string Name { get; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
    }

    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) => Text = text;
        public object LargeImage { get; set; }
        public object Image { get; set; }
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName ?? throw new ArgumentNullException(nameof(assemblyName));
            ClassName = className ?? throw new ArgumentNullException(nameof(className));
        }

        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string AvailabilityClassName { get; set; }
    }

    public abstract class RibbonItem
    {
        protected RibbonItem(RibbonItemData data) => (Name, ItemText, ToolTip) = (data.Name, data.Text, data.ToolTip);
        public string Name { get; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data) =>
            (AssemblyName, ClassName, AvailabilityClassName, LargeImage, Image) = (data.AssemblyName, data.ClassName, data.AvailabilityClassName, data.LargeImage, data.Image);

        public string AssemblyName { get; }
        public string ClassName { get; }
        public string AvailabilityClassName { get; set; }
        public object LargeImage { get; set; }
        public object Image { get; set; }
    }

    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32 }

    public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Retry = 4, Yes = 6, No = 7, Close = 8 }

    public class TaskDialog
    {
        private static readonly List<TaskDialog> shown = new();

        public TaskDialog(string title) => Title = title ?? throw new ArgumentNullException(nameof(title));

        public static IReadOnlyList<TaskDialog> Shown { get { lock (shown) return shown.ToArray(); } }

        public string Title { get; }
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public string ExpandedContent { get; set; }
        public string FooterText { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public TaskDialogResult DefaultButton { get; set; }

        public static TaskDialogResult Show(string title, string mainInstruction) =>
            new TaskDialog(title) { MainInstruction = mainInstruction }.Show();

        /// <summary>
        /// No dialog appears, unlike Revit's modal TaskDialog: the dialog is recorded in Shown and
        /// its non-empty texts are written to the console. It returns DefaultButton, or Close when
        /// none is set, rather than the user's choice.
        /// </summary>
        public TaskDialogResult Show()
        {
            lock (shown) shown.Add(this);
            Console.WriteLine(string.Join(Environment.NewLine, new[] { $"[{Title}]", MainInstruction, MainContent, ExpandedContent, FooterText }.Where(s => !string.IsNullOrEmpty(s))));
            return DefaultButton != TaskDialogResult.None ? DefaultButton : TaskDialogResult.Close;
        }
    }
}
