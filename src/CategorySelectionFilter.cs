/*
 * Selection filter that accepts only elements whose runtime type is exactly T and rejects every
 * reference pick.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System;

namespace Brameria
{
    internal class CategorySelectionFilter<T> : ISelectionFilter where T : Element
    {
        public bool AllowElement(Element elem)
        {
            return IsElementDesiredType(elem);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }

        private static bool IsElementDesiredType(Element element)
        {
            Type elementType = element.GetType();
            // Exact type equality, so instances of subclasses of T are rejected.
            return elementType == typeof(T);
        }
    }
}
