/*
 * Floor and Roof are bare SurfaceBase subtypes with nothing added.
 */
using Brameria.gbXML;

namespace Brameria.gbXML2d;

public class Floor : SurfaceBase
{
}

public class Roof : SurfaceBase
{
}
