/*
 * Single parameter with typed reads and writes; the As* method or Set overload used should match
 * its StorageType.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IParameterWrapper
    { 
        string Name { get; }
        StorageType StorageType { get; }
        long Id { get; }
        bool HasValue { get; }
        double AsDouble();
        int AsInteger();
        /// <summary>
        /// Each Set overload returns whether the value was accepted.
        /// </summary>
        bool Set(string value);
        bool Set(int value);
        bool Set(double value);
        string AsString();
        ElementId AsElementId();
    }
}
