/*
 * Wraps a parameter element and adds nothing beyond the base element wrapper.
 */
namespace Brameria.Wrappers.Revit;

internal class ParameterElementWrapper : ElementWrapper, IParameterElementWrapper {
    public ParameterElementWrapper(Autodesk.Revit.DB.ParameterElement parameterElement) : base(parameterElement) { }
}
