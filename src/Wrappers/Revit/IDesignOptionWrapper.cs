/*
 * Design option element that reports whether it is the primary option.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IDesignOptionWrapper : IElementWrapper
    {
        bool IsPrimary { get; }
    }
}
