/*
 * An IElementWrapper with no further members, distinct only as a type.
 */
namespace Brameria.Wrappers.Revit;

public interface IImportInstanceWrapper : IElementWrapper
{
}
