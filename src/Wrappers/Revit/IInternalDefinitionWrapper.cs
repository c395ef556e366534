/*
 * Definition of a parameter stored in the document, with its element id and its group.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IInternalDefinitionWrapper : IDefinitionWrapper
    {
        ElementId Id { get; }
        ForgeTypeId GetGroupTypeId { get; }
    }
}
