/*
 * Parameter element for a shared parameter, identified by its GUID.
 */
using System;
namespace Brameria.Wrappers.Revit
{
    internal interface ISharedParameterElementWrapper : IParameterElementWrapper, IElementWrapper
    {
        Guid GuidValue { get; }
    }
}
