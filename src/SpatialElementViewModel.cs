/*
 * Immutable checkbox row describing one spatial element by level name, name, number and id; all
 * four are required and null throws. The checked state comes from CheckBoxItemViewModel.
 */
using Autodesk.Revit.DB;
using Brameria.Wpf;
using System;

namespace Brameria;

public class SpatialElementViewModel : CheckBoxItemViewModel
{
    public string LevelName { get; }

    public string SpatialElementName { get; }

    public string SpatialElementNumber { get; }

    public ElementId SpatialElementId { get; }

    public SpatialElementViewModel(string levelName, string spatialElementName, string spatialElementNumber, ElementId spatialElementId)
    {
        LevelName = levelName ?? throw new ArgumentNullException(nameof(levelName));
        SpatialElementName = spatialElementName ?? throw new ArgumentNullException(nameof(spatialElementName));
        SpatialElementNumber = spatialElementNumber ?? throw new ArgumentNullException(nameof(spatialElementNumber));
        SpatialElementId = spatialElementId ?? throw new ArgumentNullException(nameof(spatialElementId));
    }
}
