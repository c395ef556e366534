// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>
    /// Unlike Revit, picking never prompts: PickObject dequeues PendingPicks, returns the first
    /// element the filter allows, ignores statusPrompt and throws OperationCanceledException once
    /// the queue is empty.
    /// </summary>
    public class Selection
    {
        private readonly Document document;
        private List<ElementId> selected = new();

        internal Selection(Document document) => this.document = document;

        public Queue<ElementId> PendingPicks { get; } = new();

        public ICollection<ElementId> GetElementIds() => selected.ToList();

        public void SetElementIds(ICollection<ElementId> elementIds) =>
            selected = (elementIds ?? throw new ArgumentNullException(nameof(elementIds))).ToList();

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter) => PickObject(objectType, selectionFilter, null);

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            if (objectType != ObjectType.Element) throw new NotSupportedException();
            while (PendingPicks.Count > 0)
            {
                var element = document.GetElement(PendingPicks.Dequeue());
                if (element != null && (selectionFilter == null || selectionFilter.AllowElement(element))) return new Reference(element);
            }
            throw new Autodesk.Revit.Exceptions.OperationCanceledException();
        }
    }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }
}
