/*
 * Exposes a Revit Edge by casting the base GeometryObject on every read.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
	internal class EdgeWrapper : GeometryObjectWrapper, IEdgeWrapper
	{
		public Edge Edge => ((Edge) GeometryObject);

		public EdgeWrapper(Edge edge) : base(edge)
		{
		}
	}
}
