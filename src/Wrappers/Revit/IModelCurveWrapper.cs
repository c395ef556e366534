/*
 * Model curve whose line style is read or set through its subcategory.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IModelCurveWrapper : ICurveElementWrapper, IElementWrapper
    {
        IGraphicsStyleWrapper Subcategory { get; set; }
    }
}
