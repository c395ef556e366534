/*
 * Wraps a Revit Ceiling, keeping a typed reference next to the host object held by the base
 * wrapper.
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria.Wrappers.Revit
{
    internal class CeilingWrapper : CeilingAndFloorWrapper, ICeilingWrapper
    {
        public Ceiling Ceiling { get; }

        public CeilingWrapper(Ceiling ceiling) : base(ceiling)
        {
            // The base constructor receives the argument before this null check runs.
            Ceiling = ceiling ?? throw new ArgumentNullException(nameof(ceiling));
        }
    }
}
