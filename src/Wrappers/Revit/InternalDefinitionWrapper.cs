/*
 * Wraps an internal parameter definition and reads its id and group type id live from Revit.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class InternalDefinitionWrapper : DefinitionWrapper, IInternalDefinitionWrapper {
    public InternalDefinition InternalDefinition { get; }

    public ElementId Id => InternalDefinition.Id;

    /// <summary>
    /// Despite its property form, this calls GetGroupTypeId on every read.
    /// </summary>
    public ForgeTypeId GetGroupTypeId => InternalDefinition.GetGroupTypeId();

    public InternalDefinitionWrapper(InternalDefinition internalDefinition) : base(internalDefinition) {
        InternalDefinition = internalDefinition;
    }
}
