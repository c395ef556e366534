/*
 * Wraps a plan topology. Circuits rewraps each circuit from the non-generic circuit set lazily, on
 * every enumeration.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class PlanTopologyWrapper : IPlanTopologyWrapper {
    public IEnumerable<IPlanCircuitWrapper> Circuits => PlanTopology.Circuits
        .Cast<PlanCircuit>()
        .Select(pc => new PlanCircuitWrapper(pc));

    public PlanTopology PlanTopology { get; }

    public PlanTopologyWrapper(PlanTopology planTopology) {
        PlanTopology = planTopology;
    }
}
