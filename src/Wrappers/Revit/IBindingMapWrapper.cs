/*
 * Enumerates the parameter bindings of a map, and inserts or reinserts bindings under a parameter
 * group id.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public interface IBindingMapWrapper : IEnumerable<IParameterBindingWrapper>
{
    bool Insert(IDefinitionWrapper key, IBindingWrapper item, ForgeTypeId groupTypeId);
    bool ReInsert(IDefinitionWrapper key, IBindingWrapper item, ForgeTypeId groupTypeId);
}
