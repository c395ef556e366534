/*
 * Named type inside a family document, as listed by the family manager.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IFamilyTypeWrapper
    {
        string Name { get; }
    }
}
