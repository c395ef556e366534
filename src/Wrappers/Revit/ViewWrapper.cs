/*
 * Wraps a Revit view; every property reads or writes the Revit view directly, so setters change
 * the model and need an open transaction. GenLevel is null for a view with no associated level and
 * otherwise goes through CreateWrapper.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class ViewWrapper : ElementWrapper, IViewWrapper
{
    public View View { get; }
    public ILevelWrapper? GenLevel => (ILevelWrapper?) View.GenLevel?.CreateWrapper();

    public bool IsTemplate => View.IsTemplate;
    public BoundingBoxUV Outline => View.Outline;

    public int Scale
    {
        get => View.Scale;
        set => View.Scale = value;
    }

    public BoundingBoxXYZ? CropBox
    {
        get => View.CropBox;
        set => View.CropBox = value;
    }

    public bool AreAnnotationCategoriesHidden
    {
        get => View.AreAnnotationCategoriesHidden;
        set => View.AreAnnotationCategoriesHidden = value;
    }

    public ElementId? ViewTemplateId
    {
        get => View.ViewTemplateId;
        set => View.ViewTemplateId = value;
    }

    public bool CropBoxActive
    {
        get => View.CropBoxActive;
        set => View.CropBoxActive = value;
    }

    public bool CropBoxVisible
    {
        get => View.CropBoxVisible;
        set => View.CropBoxVisible = value;
    }


    public ViewWrapper(View view) : base(view)
    {
        if (null == view)
        {
            throw new ArgumentNullException(nameof(view));
        }

        View = view;
    }

    public void ApplyViewTemplateParameters(IViewWrapper otherView)
    {
        if (otherView == null)
            throw new ArgumentNullException(nameof(otherView));
        // The source must be a ViewWrapper or a subclass such as ViewPlanWrapper or
        // ViewSheetWrapper; other implementations fail the cast.
        View.ApplyViewTemplateParameters(((ViewWrapper)otherView).View);
    }
}
