/*
 * A set of category wrappers that supports membership tests and insertion.
 */
namespace Brameria.Wrappers.Revit;

public interface ICategorySetWrapper
{
    bool Contains(ICategoryWrapper category);
    bool Insert(ICategoryWrapper category);
}
