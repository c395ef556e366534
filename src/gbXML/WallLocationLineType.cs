/*
 * Lists four wall location line options; Center is value 0 and so the default.
 */
namespace Brameria.gbXML;

public enum WallLocationLineType
{
    Center,
    Interior,
    Exterior,
    Layer
}
