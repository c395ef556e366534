// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public class DataStorage : Element { }
    public class Schema { }
    public class SchemaBuilder { }
    public class FieldBuilder { }
    public class Field { }
    public class Entity { }
    public enum AccessLevel { Public, Vendor, Application }
}
