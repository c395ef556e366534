/*
 * Wraps a Revit MEP space, adding its volume and an upper limit level converted between wrapper
 * and Revit level in both directions.
 */
using System;
using Autodesk.Revit.DB.Mechanical;

namespace Brameria.Wrappers.Revit;

internal class SpaceWrapper : SpatialElementWrapper, ISpaceWrapper
{
    public Space Space { get; }
    public double Volume => Space.Volume;

    public ILevelWrapper? UpperLimit
    {
        get => (ILevelWrapper?)Space.UpperLimit?.CreateWrapper();
        set
        {
            if (value == null)
            {
                // Null clears the upper limit; any other value must be a LevelWrapper, or the cast
                // throws.
                Space.UpperLimit = null;
            }
            else
            {
                Space.UpperLimit = ((LevelWrapper)value).Level;
            }
        }
    }

    public SpaceWrapper(Space space) : base(space)
    {
        Space = space ?? throw new ArgumentNullException(nameof(space));
    }
}
