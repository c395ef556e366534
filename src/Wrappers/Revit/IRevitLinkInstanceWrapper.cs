/*
 * Linked model instance; GetLinkDocument can return null when no linked document is available, so
 * callers must check the result.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IRevitLinkInstanceWrapper : IInstanceWrapper, IElementWrapper
    {
        IDocumentWrapper? GetLinkDocument();
    }
}
