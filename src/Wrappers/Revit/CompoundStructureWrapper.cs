/*
 * Holds a non-null Revit CompoundStructure and passes layer requests straight through. Callers
 * receive Revit's CompoundStructureLayer objects as they are, not wrappers.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class CompoundStructureWrapper : ICompoundStructureWrapper
    {
        public CompoundStructure CompoundStructure { get; }

        public CompoundStructureWrapper(CompoundStructure compoundStructure)
        {
            CompoundStructure = compoundStructure ?? throw new ArgumentNullException(nameof(compoundStructure));
        }

        public IList<CompoundStructureLayer> GetLayers()
        {
            return CompoundStructure.GetLayers();
        }
    }
}
