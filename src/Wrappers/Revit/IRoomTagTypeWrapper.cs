/*
 * Has no members of its own; it combines IFamilySymbolWrapper and IElementWrapper.
 */
namespace Brameria.Wrappers.Revit;

public interface IRoomTagTypeWrapper : IFamilySymbolWrapper, IElementWrapper
{
}
