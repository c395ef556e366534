/*
 * One group within a definition file, exposing the definitions it holds.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IDefinitionGroupWrapper
    {
        IDefinitionsWrapper Definitions { get; }
    }
}
