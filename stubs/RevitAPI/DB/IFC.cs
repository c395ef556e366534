// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB.IFC
{
    public static class ExporterIFCUtils { }
}
