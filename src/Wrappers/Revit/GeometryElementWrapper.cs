/*
 * Makes a Revit GeometryElement enumerable as wrapped geometry objects, rejecting a null element
 * at construction. Each enumeration walks the element again, filters through ItemsNotNull and
 * wraps each object with GeometryObjectExtensions.CreateWrapper.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class GeometryElementWrapper : GeometryObjectWrapper, IGeometryElementWrapper
    {
        public GeometryElement GeometryElement { get; }

        public GeometryElementWrapper(GeometryElement geometryElement) : base(geometryElement)
        {
            // The base constructor has already received the element before this null check runs.
            GeometryElement = geometryElement ?? throw new System.ArgumentNullException(nameof(geometryElement));
        }

        public IEnumerator<IGeometryObjectWrapper> GetEnumerator()
        {
            return GeometryElement.Cast<GeometryObject>()
                .ItemsNotNull()
                .Select(go => GeometryObjectExtensions.CreateWrapper(go))
                .GetEnumerator();
        }

        public BoundingBoxXYZ GetBoundingBox()
        {
            // Asks Revit for the bounding box on every call; nothing is cached.
            return GeometryElement.GetBoundingBox();
        }
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
