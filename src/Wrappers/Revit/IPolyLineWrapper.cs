/*
 * Polyline geometry that returns its vertices as a list of coordinates.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IPolyLineWrapper : IGeometryObjectWrapper
    {
        IList<XYZ> GetCoordinates();
    }
}
