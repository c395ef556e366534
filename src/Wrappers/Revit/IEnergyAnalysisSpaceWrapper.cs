/*
 * Analytical space with its area, the unique id of its source element, and its boundary and
 * closed-shell polyloops.
 */
using Autodesk.Revit.DB.Analysis;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IEnergyAnalysisSpaceWrapper : IElementWrapper
    {
        double Area { get; }
        string CADObjectUniqueId { get; }
        IList<Polyloop> GetBoundary();
        IList<Polyloop> GetClosedShell();
    }
}
