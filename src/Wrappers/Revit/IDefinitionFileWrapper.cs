/*
 * Exposes the groups of a definition file, the first step in reaching individual parameter
 * definitions.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IDefinitionFileWrapper
    {
        IDefinitionGroupsWrapper Groups { get; }
    }
}
