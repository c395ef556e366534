/*
 * Wraps a Revit EnergyAnalysisSpace behind IEnergyAnalysisSpaceWrapper. Area, the CAD object id,
 * the boundary loops and the closed shell are read from the wrapped space each time they are
 * accessed; nothing is cached.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB.Analysis;

namespace Brameria.Wrappers.Revit
{
    public class EnergyAnalysisSpaceWrapper : ElementWrapper, IEnergyAnalysisSpaceWrapper
    {
        public EnergyAnalysisSpace EnergyAnalysisSpace { get; }
        public double Area => EnergyAnalysisSpace.Area;
        public string CADObjectUniqueId => EnergyAnalysisSpace.CADObjectUniqueId;

        /// <summary>
        /// The same space also goes to the ElementWrapper base constructor, so element-level
        /// members work on this object.
        /// </summary>
        public EnergyAnalysisSpaceWrapper(EnergyAnalysisSpace energyAnalysisSpace) : base(energyAnalysisSpace)
        {
            EnergyAnalysisSpace = energyAnalysisSpace;
        }

        public IList<Polyloop> GetBoundary() => EnergyAnalysisSpace.GetBoundary();

        public IList<Polyloop> GetClosedShell() => EnergyAnalysisSpace.GetClosedShell();
    }
}
