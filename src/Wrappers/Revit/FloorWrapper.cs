/*
 * Wraps a Floor on top of CeilingAndFloorWrapper. The null check runs only after the base
 * constructor has already received the floor.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FloorWrapper : CeilingAndFloorWrapper, IFloorWrapper
    {
        public Floor Floor { get; }

        public FloorWrapper(Floor floor) : base(floor)
        {
            Floor = floor ?? throw new ArgumentNullException(nameof(floor));
        }
    }
}
