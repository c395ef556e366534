/*
 * Construction categories; Unknown is -1, so BasicWall is 0 and Ceiling is 5.
 */
namespace Brameria.gbXML
{
    public enum ConstructionKind
    {
        Unknown = -1,
        BasicWall,
        CurtainWall,
        StackedWall,
        Floor,
        Roof,
        Ceiling
    }
}
