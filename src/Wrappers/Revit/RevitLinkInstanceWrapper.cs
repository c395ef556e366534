/*
 * Wraps a linked-model instance and exposes the linked document as a wrapper.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class RevitLinkInstanceWrapper : InstanceWrapper, IRevitLinkInstanceWrapper {
    public RevitLinkInstance RevitLinkInstance { get; }

    public RevitLinkInstanceWrapper(RevitLinkInstance revitLinkInstance) : base(revitLinkInstance) {
        RevitLinkInstance = revitLinkInstance;
    }

    public IDocumentWrapper? GetLinkDocument() {
        var linkDocument = RevitLinkInstance.GetLinkDocument();
        // Revit gives null when the link's document is not available, for instance when the link
        // is unloaded, and that null is passed on.
        return linkDocument == null ? null : new DocumentWrapper(linkDocument);
    }
}
