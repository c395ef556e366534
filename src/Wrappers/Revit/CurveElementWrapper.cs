/*
 * Wraps a Revit CurveElement. Its line style and geometry curve are returned as wrappers built by
 * the shared element and geometry-object factory methods, while the element type is returned as
 * Revit's own value.
 */
using Autodesk.Revit.DB;
using System;

namespace Brameria.Wrappers.Revit
{
    public class CurveElementWrapper : ElementWrapper, ICurveElementWrapper
    {
        public CurveElement CurveElement { get; }

        public IElementWrapper LineStyle
        {
            get => ElementExtensions.CreateWrapper(CurveElement.LineStyle);
            // The assigned style must be an ElementWrapper; its underlying Element is written to
            // the curve element.
            set => CurveElement.LineStyle = ((ElementWrapper)value).Element;
        }

        public CurveElementType CurveElementType => CurveElement.CurveElementType;

        public ICurveWrapper GeometryCurve =>
            (ICurveWrapper)GeometryObjectExtensions.CreateWrapper(CurveElement.GeometryCurve);

        public CurveElementWrapper(CurveElement curveElement) : base(curveElement)
        {
            CurveElement = curveElement ?? throw new ArgumentNullException(nameof(curveElement));
        }
    }
}
