/*
 * View contract covering its level, template flag, outline, scale, crop box and the template
 * applied to it.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IViewWrapper : IElementWrapper
    {
        ILevelWrapper GenLevel { get; }
        bool IsTemplate { get; }
        BoundingBoxUV Outline { get; }
        int Scale { get; set; }
        BoundingBoxXYZ CropBox { get; set; }
        bool AreAnnotationCategoriesHidden { get; set; }
        ElementId ViewTemplateId { get; set; }
        bool CropBoxActive { get; set; }
        bool CropBoxVisible { get; set; }

        /// <summary>
        /// Applies the template-controlled settings of otherView to this view.
        /// </summary>
        void ApplyViewTemplateParameters(IViewWrapper otherView);
    }
}
