// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.Exceptions
{
    public class ApplicationException : System.Exception { }
    public class InvalidOperationException : ApplicationException { }
    public class ArgumentException : ApplicationException { }
    public class OperationCanceledException : ApplicationException { }
}
