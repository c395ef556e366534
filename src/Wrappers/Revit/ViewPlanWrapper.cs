/*
 * Wraps a Revit plan view: AreaScheme is null when the plan has none and otherwise a new wrapper,
 * and Duplicate returns the Revit id of the copy.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

internal class ViewPlanWrapper : ViewWrapper, IViewPlanWrapper
{
    public ViewPlan ViewPlan { get; }

    public IAreaSchemeWrapper? AreaScheme => ViewPlan.AreaScheme != null ? new AreaSchemeWrapper(ViewPlan.AreaScheme) : null;

    public ElementId Duplicate(ViewDuplicateOption duplicateOption)
    {
        return ViewPlan.Duplicate(duplicateOption);
    }

    public ViewPlanWrapper(ViewPlan viewPlan) : base(viewPlan)
    {
        ViewPlan = viewPlan ?? throw new ArgumentNullException(nameof(viewPlan));
    }
}
