/*
 * Selection filter that decides, one element at a time, whether picking may accept it.
 */
namespace Brameria.Wrappers.Revit
{
    public interface ISelectionFilterWrapper
    {
        bool AllowElement(IElementWrapper element);
    }
}
