/*
 * Compound structure wrapper that returns its layers as Revit layer objects.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public interface ICompoundStructureWrapper
{
    IList<CompoundStructureLayer> GetLayers();
}
