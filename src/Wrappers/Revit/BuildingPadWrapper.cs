/*
 * Wraps a Revit building pad, which the base treats as a ceiling-and-floor element, and keeps the
 * typed pad.
 */
using Autodesk.Revit.DB.Architecture;

namespace Brameria.Wrappers.Revit;

internal class BuildingPadWrapper : CeilingAndFloorWrapper, IBuildingPadWrapper
{
    public BuildingPad BuildingPad { get; }

    public BuildingPadWrapper(BuildingPad buildingPad) : base(buildingPad)
    {
        BuildingPad = buildingPad ?? throw new ArgumentNullException(nameof(buildingPad));
    }
}
