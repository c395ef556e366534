/*
 * Wraps a model curve and exposes its subcategory as a graphics style wrapper.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class ModelCurveWrapper : CurveElementWrapper, IModelCurveWrapper {
    public ModelCurve ModelCurve { get; }

    public IGraphicsStyleWrapper Subcategory {
        get => new GraphicsStyleWrapper(ModelCurve.Subcategory);
        // Only a GraphicsStyleWrapper value works here; any other implementation throws
        // InvalidCastException.
        set => ModelCurve.Subcategory = ((GraphicsStyleWrapper) value).GraphicsStyle;
    }

    public ModelCurveWrapper(ModelCurve modelCurve) : base(modelCurve) {
        ModelCurve = modelCurve ?? throw new ArgumentNullException(nameof(modelCurve));
    }
}
