/*
 * Converts a value from Revit internal units into the unit named by a wrapped id, delegating to
 * UnitUtils.
 */
using System;
using Autodesk.Revit.DB;

namespace Shared.Wrappers.Revit
{
    internal class UnitUtilsWrapper : IUnitUtilsWrapper
	{
		public double ConvertFromInternalUnits(double value, IForgeTypeIdWrapper unitTypeId)
		{
			if (unitTypeId == null)
			{
				throw new ArgumentNullException("unitTypeId");
			}
			// The cast requires a ForgeTypeIdWrapper, so any other IForgeTypeIdWrapper
			// implementation causes an InvalidCastException.
			return UnitUtils.ConvertFromInternalUnits(value, ((ForgeTypeIdWrapper)unitTypeId).ForgeTypeId);
		}
	}
}
