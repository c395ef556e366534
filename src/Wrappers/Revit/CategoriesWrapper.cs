/*
 * Adapts Revit's category collection to ICategoriesWrapper. Lookups by built-in category and
 * subcategory creation both call the Categories instance given at construction and return a
 * freshly built CategoryWrapper.
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria.Wrappers.Revit
{
    internal class CategoriesWrapper : ICategoriesWrapper
    {
        public Categories Categories { get; }

        public CategoriesWrapper(Categories categories)
        {
            Categories = categories ?? throw new ArgumentNullException(nameof(categories));
        }

        public ICategoryWrapper this[BuiltInCategory builtInCategory]
        {
            // Each read builds a new wrapper. If Revit returns null for the category, the
            // CategoryWrapper constructor throws ArgumentNullException.
            get { return new CategoryWrapper(Categories[builtInCategory]); }
        }

        public ICategoryWrapper NewSubcategory(ICategoryWrapper category, string name)
        {
            if (category == null)
            {
                throw new ArgumentNullException(nameof(category));
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(name));
            }

            // The parent must be the concrete CategoryWrapper; any other ICategoryWrapper
            // implementation makes the cast throw InvalidCastException.
            return new CategoryWrapper(Categories.NewSubcategory(((CategoryWrapper)category).Category, name));
        }
    }
}
