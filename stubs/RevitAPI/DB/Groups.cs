// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB.Architecture
{
    public class BuildingPad : CeilingAndFloor { }
}

namespace Autodesk.Revit.DB
{
    public class Group : Element
    {
        public GroupType GroupType { get; } = new GroupType();
    }

    public class GroupType : ElementType { }
}
