/*
 * Wraps a Revit area scheme for the element base; the null check here runs after the base
 * constructor.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class AreaSchemeWrapper : ElementWrapper, IAreaSchemeWrapper
{
    public AreaScheme AreaScheme { get; }

    public AreaSchemeWrapper(AreaScheme areaScheme) : base(areaScheme)
    {
        AreaScheme = areaScheme ?? throw new ArgumentNullException(nameof(areaScheme));
    }
}
