/*
 * Wraps a Revit Extrusion without a field of its own: Extrusion casts the base Element back on
 * each read.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class ExtrusionWrapper : ElementWrapper, IExtrusionWrapper
    {
        public Extrusion Extrusion => (Extrusion) Element;
        public bool IsSolid => Extrusion.IsSolid;

        public ExtrusionWrapper(Extrusion extrusion) : base(extrusion)
        {

        }
    }
}
