/*
 * Base contract for parameter definitions, carrying only a name; the external and internal
 * definitions extend it.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IDefinitionWrapper
    {
        string Name { get; }
    }
}
