/*
 * Shared abstract base for ceiling and floor wrappers; it passes the Revit CeilingAndFloor element
 * on to HostObjectWrapper without adding members.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal abstract class CeilingAndFloorWrapper : HostObjectWrapper, ICeilingAndFloorWrapper
    {
        protected CeilingAndFloorWrapper(CeilingAndFloor ceilingAndFloor) : base(ceilingAndFloor)
        {
        }
    }
}
