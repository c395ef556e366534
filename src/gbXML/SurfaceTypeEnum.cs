/*
 * Lists building surface kinds; Unknown comes first, so it is value 0 and the value of any field
 * left unset.
 */
namespace Brameria.gbXML;

public enum SurfaceTypeEnum
{
    Unknown,
    InteriorWall,
    ExteriorWall,
    Roof,
    InteriorFloor,
    ExposedFloor,
    Shade,
    UndergroundWall,
    UndergroundSlab,
    Ceiling,
    Air,
    UndergroundCeiling,
    RaisedFloor,
    SlabOnGrade,
    FreestandingColumn,
    EmbeddedColumn
}
