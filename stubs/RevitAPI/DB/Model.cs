// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB
{
    public class Category { }
    public class Categories { }
    public class CategorySet { }
    public class Settings { }
    public class ElementSet { }
    public enum BuiltInCategory { INVALID = -1, OST_Ceilings = -2000038, OST_Columns = -2000100, OST_Doors = -2000023, OST_Floors = -2000032, OST_MEPSpaces = -2003600, OST_ProjectBasePoint = -2001271, OST_Roofs = -2000035, OST_RoomSeparationLines = -2000066, OST_Rooms = -2000160, OST_SharedBasePoint = -2001272, OST_StructuralColumns = -2001330, OST_Walls = -2000011, OST_Windows = -2000014 }
    public enum BuiltInParameter { INVALID = -1, CASEWORK_ANALYTIC_CONSTRUCTION_PARAM, CEILING_THICKNESS, DOOR_HEIGHT, DOOR_WIDTH, FLOOR_ATTR_DEFAULT_THICKNESS_PARAM, FLOOR_ATTR_THICKNESS_PARAM, OPTION_SET_ID_PARAM, ROOF_ATTR_DEFAULT_THICKNESS_PARAM, ROOM_DEPARTMENT, ROOM_LOWER_OFFSET, ROOM_NAME, ROOM_NUMBER, ROOM_OCCUPANCY, ROOM_PHASE, ROOM_UPPER_LEVEL, ROOM_UPPER_OFFSET, STRUCTURAL_MATERIAL_PARAM, WALL_ATTR_ROOM_BOUNDING, WALL_BASE_CONSTRAINT, WALL_BASE_OFFSET, WALL_HEIGHT_TYPE, WALL_TOP_OFFSET, WALL_USER_HEIGHT_PARAM, WINDOW_HEIGHT }
    public class Transaction : IDisposable { public void Dispose() { } }
    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }
    public class FailureHandlingOptions { }
    public interface IFailuresPreprocessor { }
    public class FilteredElementCollector : IEnumerable<Element> { public IEnumerator<Element> GetEnumerator() => throw new NotSupportedException(); System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator(); }
    public abstract class ElementFilter { }
    public class SaveAsOptions { }
    public class CopyPasteOptions { }
    public class DWGImportOptions { }
    public class DWFExportOptions { }
    public class TextNoteOptions { }
    public interface IFamilyLoadOptions { }
    public enum ViewDuplicateOption { Duplicate, WithDetailing, AsDependent }
    public enum ViewFamily { Invalid, FloorPlan, CeilingPlan, AreaPlan, Section, ThreeDimensional, Sheet }
    public static class ElementTransformUtils { }
    public class Color { }
    public class ThermalAsset { }
    public class StructuralAsset { }
    public enum GraphicsStyleType { Projection, Cut }
    public class LinkElementId { }
    public class PlanTopology { }
    public class PlanCircuit { }
}
