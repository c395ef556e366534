// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

namespace Autodesk.Revit.DB
{
    public class Parameter { }
    public class ParameterSet : IEnumerable<Parameter> { public IEnumerator<Parameter> GetEnumerator() => throw new NotSupportedException(); System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator(); }
    public class FamilyParameter { }
    public class FamilyManager { }
    public class FamilyType { }
    public abstract class Definition { }
    public class InternalDefinition : Definition { }
    public class ExternalDefinition : Definition { }
    public class Definitions : IEnumerable<Definition> { public IEnumerator<Definition> GetEnumerator() => throw new NotSupportedException(); System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator(); }
    public class DefinitionGroup { }
    public class DefinitionGroups : IEnumerable<DefinitionGroup> { public IEnumerator<DefinitionGroup> GetEnumerator() => throw new NotSupportedException(); System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator(); }
    public class DefinitionFile { }
    public abstract class Binding { }
    public abstract class ElementBinding : Binding { }
    public class InstanceBinding : ElementBinding { }
    public class TypeBinding : ElementBinding { }
    public class BindingMap { }
    public enum StorageType { None, Integer, Double, String, ElementId }
    public class ThermalProperties { }
    public class FamilyThermalProperties { }
}
