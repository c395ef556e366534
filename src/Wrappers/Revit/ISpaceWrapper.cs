/*
 * Space with its volume and a settable upper level.
 */
namespace Brameria.Wrappers.Revit
{
    internal interface ISpaceWrapper : ISpatialElementWrapper, IElementWrapper
    {
        double Volume { get; }
        ILevelWrapper UpperLimit { get; set; }
    }
}
