/*
 * An IElementWrapper subtype that declares no members of its own.
 */
namespace Brameria.Wrappers.Revit;

public interface IInstanceWrapper : IElementWrapper
{
}
