/*
 * Placed family instance with its symbol, its host element, a flag for void cutting, and its
 * original geometry before cuts and joins.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IFamilyInstanceWrapper : IInstanceWrapper, IElementWrapper
    {
        IFamilySymbolWrapper Symbol { get; set; }
        IElementWrapper Host { get; }
        bool IsVoidInstanceCuttingElement { get; }
        IGeometryElementWrapper GetOriginalGeometry(Options options);
    }
}
