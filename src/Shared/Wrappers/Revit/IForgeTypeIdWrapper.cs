/*
 * Empty marker interface for a wrapped ForgeTypeId; it declares no members.
 */
namespace Shared.Wrappers.Revit;

public interface IForgeTypeIdWrapper
{
}
