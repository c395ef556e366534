/*
 * Extrusion element that reports whether it is solid rather than a void.
 */
namespace Brameria.Wrappers.Revit
{
    internal interface IExtrusionWrapper : IElementWrapper
    {
        bool IsSolid { get; }
    }
}
