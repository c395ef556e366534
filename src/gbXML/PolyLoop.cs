/*
 * Geometry as nested repeated elements: PlanarGeometry holds PolyLoops, each PolyLoop holds
 * CartesianPoints, and each point holds Coordinate values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brameria.gbXML;

public class PolyLoop
{
    [XmlElement("CartesianPoint")]
    public List<CartesianPoint> CartesianPoints { get; } = new();
}

public class CartesianPoint
{
    public CartesianPoint()
    {
    }

    /// <summary>
    /// new CartesianPoint(1, 2, 0) gives three Coordinate children, and no count is enforced.
    /// </summary>
    public CartesianPoint(params double[] coordinates)
    {
        Coordinates.AddRange(coordinates);
    }

    [XmlElement("Coordinate")]
    public List<double> Coordinates { get; } = new();
}

public class PlanarGeometry
{
    [XmlElement("PolyLoop")]
    public List<PolyLoop> PolyLoops { get; } = new();
}
