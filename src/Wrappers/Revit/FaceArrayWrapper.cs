/*
 * Makes a Revit FaceArray enumerable as IFaceWrapper items. Each face is wrapped through
 * GeometryObjectExtensions.CreateWrapper only when enumeration reaches it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FaceArrayWrapper : IFaceArrayWrapper
    {
        public FaceArray FaceArray { get; }

        public FaceArrayWrapper(FaceArray faceArray)
        {
            FaceArray = faceArray ?? throw new System.ArgumentNullException(nameof(faceArray));
        }

        public IEnumerator<IFaceWrapper> GetEnumerator()
        {
            // The final Cast needs CreateWrapper to return an IFaceWrapper for every Face. Any
            // other wrapper type throws InvalidCastException at that item.
            return FaceArray.Cast<Face>()
                .Select(f => GeometryObjectExtensions.CreateWrapper(f))
                .Cast<IFaceWrapper>()
                .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
