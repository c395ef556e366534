/*
 * Element type with its family name; Duplicate creates a copy under a new name.
 */
namespace Brameria.Wrappers.Revit
{
    public interface IElementTypeWrapper : IElementWrapper
    {
        string FamilyName { get; }
        IElementTypeWrapper Duplicate(string name);
    }
}
