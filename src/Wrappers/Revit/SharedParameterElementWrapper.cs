/*
 * Wraps a Revit shared parameter element, handing the same object to the ParameterElementWrapper
 * base and reading its GUID from the element on each access.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

internal class SharedParameterElementWrapper : ParameterElementWrapper, ISharedParameterElementWrapper
{
    public SharedParameterElement SharedParameterElement { get; }

    public Guid GuidValue => SharedParameterElement.GuidValue;

    public SharedParameterElementWrapper(SharedParameterElement parameterElement) : base(parameterElement)
    {
        SharedParameterElement = parameterElement ?? throw new ArgumentNullException(nameof(parameterElement));
    }
}
