/*
 * Wraps a Revit sheet view, passing it to the ViewWrapper base and rejecting null.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class ViewSheetWrapper : ViewWrapper, IViewSheetWrapper
{
    public ViewSheet ViewSheet { get; }


    public ViewSheetWrapper(ViewSheet viewSheet) : base(viewSheet)
    {
        ViewSheet = viewSheet ?? throw new ArgumentNullException(nameof(viewSheet));
    }
}
