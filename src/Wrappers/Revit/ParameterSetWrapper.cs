/*
 * Exposes a Revit parameter set as a lazily wrapped sequence of parameter wrappers.
 */
using System.Collections;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class ParameterSetWrapper : IParameterSetWrapper {
    public ParameterSet AssociatedParameters { get; }

    public bool IsEmpty => AssociatedParameters.IsEmpty;

    public ParameterSetWrapper(ParameterSet associatedParameters) {
        AssociatedParameters = associatedParameters ?? throw new ArgumentNullException(nameof(associatedParameters));
    }

    public IEnumerator<IParameterWrapper> GetEnumerator() {
        // Each enumeration walks the set anew. The cast throws if an item is not a Parameter, and
        // the ParameterWrapper constructor throws on null.
        return AssociatedParameters.Cast<Parameter>()
            .ItemsNotNull()
            .Select(p => new ParameterWrapper(p))
            .GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return GetEnumerator();
    }
}
