/*
 * Modal filter window; after it closes, callers read the chosen spatial element ids, type ids and
 * view model.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Brameria;

public interface IFiltersWindow
{
    IEnumerable<ElementId> SpatialElementIds { get; }

    IEnumerable<ElementId> ElementTypeIds { get; }

    FiltersViewModel ViewModel { get; }

    bool? ShowModalDialog(IntPtr mainWindowHandle);
}
