/*
 * Holds a Revit ForgeTypeId behind IForgeTypeIdWrapper; UnitUtilsWrapper casts back to this class
 * to read the id.
 */
using Autodesk.Revit.DB;

namespace Shared.Wrappers.Revit;

internal class ForgeTypeIdWrapper : IForgeTypeIdWrapper
{
    public ForgeTypeId ForgeTypeId{get;}

    public ForgeTypeIdWrapper(ForgeTypeId forgeTypeId)
    {
        ForgeTypeId=forgeTypeId;
    }
}
