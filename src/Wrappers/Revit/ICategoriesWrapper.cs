/*
 * Looks up a category by built-in category and creates a named subcategory.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public interface ICategoriesWrapper
{
    ICategoryWrapper this[BuiltInCategory builtInCategory] { get; }
    ICategoryWrapper NewSubcategory(ICategoryWrapper category, string name);
}
