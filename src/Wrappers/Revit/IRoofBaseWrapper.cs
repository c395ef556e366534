/*
 * Declares nothing itself; it joins IHostObjectWrapper and IElementWrapper.
 */
namespace Brameria.Wrappers.Revit;

public interface IRoofBaseWrapper : IHostObjectWrapper, IElementWrapper
{
}
