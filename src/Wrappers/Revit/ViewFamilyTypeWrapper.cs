/*
 * Wraps a Revit view family type, passing it to the ElementWrapper base and reading its view
 * family from the Revit object on each access.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

internal class ViewFamilyTypeWrapper : ElementWrapper, IViewFamilyTypeWrapper
{
    public ViewFamilyType ViewFamilyType { get; }
    public ViewFamily ViewFamily => ViewFamilyType.ViewFamily;

    public ViewFamilyTypeWrapper(ViewFamilyType viewFamilyType) : base(viewFamilyType)
    {
        ViewFamilyType = viewFamilyType ?? throw new ArgumentNullException(nameof(viewFamilyType));
    }
}
