// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB
{
    public class ForgeTypeId { }
    public static class UnitTypeId { }
    public static class SpecTypeId { }
    public static class GroupTypeId { }
    public static class UnitUtils { }
}
