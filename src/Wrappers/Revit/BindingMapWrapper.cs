/*
 * Wraps a Revit binding map. Enumeration yields one parameter-binding wrapper per entry. Insert
 * and ReInsert check their arguments for null, unwrap them and call the map with the group id.
 */
using System.Collections;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class BindingMapWrapper : IBindingMapWrapper
{
    public BindingMap BindingMap { get; }

    public BindingMapWrapper(BindingMap bindingMap)
    {
        BindingMap = bindingMap ?? throw new ArgumentNullException(nameof(bindingMap));
    }

    public IEnumerator<IParameterBindingWrapper> GetEnumerator()
    {
        // The iterator starts before the first entry, so MoveNext runs before Key and Current are
        // read. Keys that are not internal definitions, or bindings that are not element bindings,
        // throw InvalidCastException. Because of yield, this code runs only when the result is
        // enumerated.
        var iterator = BindingMap.ForwardIterator();

        while (iterator.MoveNext())
        {
            yield return new ParameterBindingWrapper((InternalDefinition)iterator.Key, (ElementBinding)iterator.Current);
        }
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public bool Insert(IDefinitionWrapper key, IBindingWrapper item, ForgeTypeId groupTypeId)
    {
        if (key == null)
            throw new ArgumentNullException(nameof(key));

        if (item == null)
            throw new ArgumentNullException(nameof(item));

        // The arguments must be DefinitionWrapper and BindingWrapper instances; other
        // implementations of the interfaces throw InvalidCastException.
        return BindingMap.Insert(((DefinitionWrapper)key).Definition, ((BindingWrapper)item).Binding, groupTypeId);
    }

    public bool ReInsert(IDefinitionWrapper key, IBindingWrapper item, ForgeTypeId groupTypeId)
    {
        if (key == null)
            throw new ArgumentNullException(nameof(key));

        if (item == null)
            throw new ArgumentNullException(nameof(item));

        return BindingMap.ReInsert(((DefinitionWrapper)key).Definition, ((BindingWrapper)item).Binding, groupTypeId);
    }
}
