// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.Attributes
{
    [AttributeUsage(AttributeTargets.Class)] public class TransactionAttribute : Attribute { }
    public enum TransactionMode { Manual, ReadOnly }
    [AttributeUsage(AttributeTargets.Class)] public class RegenerationAttribute : Attribute { }
    public enum RegenerationOption { Manual }
}
