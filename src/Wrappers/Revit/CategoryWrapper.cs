/*
 * Exposes a Revit Category through ICategoryWrapper. Simple properties read or write straight
 * through to the wrapped Category, while material and per-view visibility convert between wrapper
 * interfaces and Revit's Material and View objects.
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria.Wrappers.Revit
{
    internal class CategoryWrapper : ICategoryWrapper
    {
        public Category Category { get; }
        public ElementId Id => Category.Id;
        public Color LineColor
        {
            get => Category.LineColor;
            set => Category.LineColor = value;
        }
        public string Name => Category.Name;

        public IMaterialWrapper Material
        {
            // A category with no material yields null rather than a wrapper; otherwise a new
            // MaterialWrapper is built on each read.
            get => Category.Material == null ? null : new MaterialWrapper(Category.Material);
            // Assigning null clears the category's material. A non-null value must be a
            // MaterialWrapper, or the cast throws InvalidCastException.
            set => Category.Material = ((MaterialWrapper)value)?.Material;
        }

        public CategoryWrapper(Category category)
        {
            Category = category ?? throw new ArgumentNullException(nameof(category));
        }

        /// <summary>
        /// Mirrors Revit's get_Visible/set_Visible accessor pair. Visibility is stored per view, so
        /// the same category can be shown in one view and hidden in another.
        /// </summary>
        public void set_Visible(IViewWrapper view, bool visible)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            Category.set_Visible(((ViewWrapper)view).View, visible);
        }

        public bool get_Visible(IViewWrapper view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            return Category.get_Visible(((ViewWrapper)view).View);
        }
    }
}
