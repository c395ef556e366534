/*
 * Wraps a Revit reference, rejecting null, and forwards its GlobalPoint.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class ReferenceWrapper : IReferenceWrapper
{
    public Reference Reference { get; }

    public XYZ GlobalPoint => Reference.GlobalPoint;

    public ReferenceWrapper(Reference reference)
    {
        Reference = reference ?? throw new ArgumentNullException(nameof(reference));
    }
}
