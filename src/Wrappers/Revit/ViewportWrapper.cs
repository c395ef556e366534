/*
 * Wraps a Revit viewport on a sheet, exposing its box centre and outline and letting the centre be
 * moved; the Revit geometry types are returned unwrapped.
 */
using System;
using Autodesk.Revit.DB;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit;

public class ViewportWrapper : ElementWrapper, IViewportWrapper
{
    public Viewport Viewport { get; }

    public ViewportWrapper(Viewport viewport) : base(viewport)
    {
        if (null == viewport)
        {
            throw new ArgumentNullException(nameof(viewport));
        }

        Viewport = viewport;
    }

    public XYZ GetBoxCenter()
    {
        return Viewport.GetBoxCenter();
    }

    public Outline GetBoxOutline()
    {
        return Viewport.GetBoxOutline();
    }

    public void SetBoxCenter(XYZ newCenterPoint)
    {
        // Moves the viewport so its box centre lands on the given point.
        Viewport.SetBoxCenter(newCenterPoint);
    }
}
