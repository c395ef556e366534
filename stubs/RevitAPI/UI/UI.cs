// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }
    public interface IExternalApplication { }
    public interface IExternalCommand { }
    public interface IExternalCommandAvailability { }
    public class ExternalCommandData { }
    public class UIApplication { }
    public class UIControlledApplication { }
    public class UIDocument { }
    public class RibbonPanel { }
    public abstract class RibbonItemData { }
    public abstract class ButtonData : RibbonItemData { }
    public class PushButtonData : ButtonData { }
    public abstract class RibbonItem { }
    public class PushButton : RibbonItem { }
    public class TaskDialog { }
}
