/*
 * Wraps a model line. Null is already rejected by the ModelCurveWrapper constructor.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class ModelLineWrapper : ModelCurveWrapper, IModelLineWrapper {
    public ModelLine ModelLine { get; }

    public ModelLineWrapper(ModelLine modelLine) : base(modelLine) {
        ModelLine = modelLine;
    }
}
