/*
 * Adapts a Revit CategorySet, either an existing one or a new empty set, so callers can test
 * membership and add categories. Each ICategoryWrapper argument is unwrapped to its Revit Category
 * before the call.
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria.Wrappers.Revit
{
    internal class CategorySetWrapper : ICategorySetWrapper
    {
        public CategorySet CategorySet { get; }

        public CategorySetWrapper(CategorySet categorySet)
        {
            if (categorySet == null)
            {
                throw new ArgumentNullException(nameof(categorySet));
            }

            CategorySet = categorySet;
        }

        /// <summary>
        /// Creates and holds a new empty Revit set.
        /// </summary>
        public CategorySetWrapper()
        {
            CategorySet = new CategorySet();
        }

        public bool Contains(ICategoryWrapper category)
        {
            if (category == null)
            {
                throw new ArgumentNullException(nameof(category));
            }

            return CategorySet.Contains(((CategoryWrapper)category).Category);
        }

        public bool Insert(ICategoryWrapper category)
        {
            // Returns the result of CategorySet.Insert. As in Contains, the argument must be a
            // CategoryWrapper for the cast to succeed.
            return CategorySet.Insert(((CategoryWrapper)category).Category);
        }
    }
}
