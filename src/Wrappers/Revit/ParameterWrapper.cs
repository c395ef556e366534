/*
 * Wraps a Revit parameter and forwards reads and writes directly. Which As or Set call fits
 * depends on StorageType.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class ParameterWrapper : IParameterWrapper {
    public Parameter Parameter { get; }

    public string Name => Parameter.Definition.Name;

    public StorageType StorageType => Parameter.StorageType;

    /// <summary>
    /// ElementId.Value is a 64-bit integer, so the id is exposed as long.
    /// </summary>
    public long Id => Parameter.Id.Value;

    public bool HasValue => Parameter.HasValue;

    public ParameterWrapper(Parameter parameter) {
        Parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
    }

    public double AsDouble() {
        // Numeric values come back in Revit internal units, and GetUnitTypeId tells which unit
        // applies.
        return Parameter.AsDouble();
    }

    public int AsInteger() {
        return Parameter.AsInteger();
    }

    public bool Set(string value) {
        // The boolean result of Revit's Set is returned unchanged, so callers must check it.
        return Parameter.Set(value);
    }

    public bool Set(int value) {
        return Parameter.Set(value);
    }

    public bool Set(double value) {
        return Parameter.Set(value);
    }

    public string? AsString() {
        return Parameter.AsString();
    }

    public ElementId AsElementId() {
        return Parameter.AsElementId();
    }

    public ForgeTypeId GetUnitTypeId() {
        return Parameter.GetUnitTypeId();
    }
}
