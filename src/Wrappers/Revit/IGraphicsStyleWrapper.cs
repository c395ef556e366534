/*
 * Graphics style element linking to its category and telling whether it is a projection or a cut
 * style.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IGraphicsStyleWrapper : IElementWrapper
    {
        ICategoryWrapper GraphicsStyleCategory { get; }
        GraphicsStyleType GraphicsStyleType { get; }
    }
}
