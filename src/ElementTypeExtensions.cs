/*
 * Finds an element type's material: the material named by its structural material parameter when
 * set, else its category's material, else null.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Wrappers.Revit;

namespace Brameria
{
    public static class ElementTypeExtensions
    {
        public static IMaterialWrapper? TryGetElementTypeMaterial(this IElementTypeWrapper elementType)
        {
            if (elementType == null)
            {
                throw new ArgumentNullException(nameof(elementType));
            }

            // https://thebuildingcoder.typepad.com/blog/2013/10/typeelement-parameter-functionparameter-or-similar-intentions.html
            IParameterWrapper? materialParameter = elementType.get_Parameter(BuiltInParameter.STRUCTURAL_MATERIAL_PARAM);
            // A type without this parameter returns null without trying its category.
            if (materialParameter == null)
            {
                return null;
            }

            ElementId materialId = materialParameter.AsElementId();

            // An id of zero or below means no material is set, so the category material is used
            // instead.
            if (materialId.Value > 0)
            {
                return (IMaterialWrapper?)elementType.Document.GetElement(materialId);
            }

            return elementType.Category?.Material;
        }
    }
}
