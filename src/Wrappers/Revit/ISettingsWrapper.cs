/*
 * Document settings reduced to the collection of categories.
 */
namespace Brameria.Wrappers.Revit
{
    public interface ISettingsWrapper
    {
        ICategoriesWrapper Categories { get; }
    }
}
