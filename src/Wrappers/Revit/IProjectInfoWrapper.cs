/*
 * Declares no members; only its type sets it apart from IElementWrapper.
 */
namespace Brameria.Wrappers.Revit;

public interface IProjectInfoWrapper : IElementWrapper
{
}
