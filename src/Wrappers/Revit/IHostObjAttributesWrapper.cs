/*
 * Base for host types such as walls, floors and roofs, exposing their layered compound structure.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IHostObjAttributesWrapper : IElementTypeWrapper, IElementWrapper
    {
        ICompoundStructureWrapper GetCompoundStructure();
    }
}
