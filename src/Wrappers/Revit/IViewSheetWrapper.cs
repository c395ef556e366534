/*
 * Declares nothing new; it combines IViewWrapper and IElementWrapper.
 */
namespace Brameria.Wrappers.Revit;

public interface IViewSheetWrapper : IViewWrapper, IElementWrapper
{
}
