/*
 * Only enumerates IDefinitionGroupWrapper items; it declares no lookup or count.
 */
namespace Brameria.Wrappers.Revit;

public interface IDefinitionGroupsWrapper : IEnumerable<IDefinitionGroupWrapper>
{
}
