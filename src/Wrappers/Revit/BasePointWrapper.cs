/*
 * Wraps a Revit base point, passes it to the element base and keeps it typed.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class BasePointWrapper : ElementWrapper, IBasePointWrapper
{
    public BasePoint BasePoint { get; }

    public BasePointWrapper(BasePoint basePoint) : base(basePoint)
    {
        BasePoint = basePoint ?? throw new ArgumentNullException(nameof(basePoint));
    }
}
