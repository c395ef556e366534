/*
 * Only enumerates IDefinitionWrapper items, with no members of its own.
 */
namespace Brameria.Wrappers.Revit;

public interface IDefinitionsWrapper : IEnumerable<IDefinitionWrapper>
{
}
