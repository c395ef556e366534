/*
 * Declares no members; it combines IModelCurveWrapper with IElementWrapper.
 */
namespace Brameria.Wrappers.Revit;

public interface IModelLineWrapper : IModelCurveWrapper, IElementWrapper
{
}
