/*
 * Wraps a plan circuit and reports whether a room already occupies it. Null circuits are rejected.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class PlanCircuitWrapper : IPlanCircuitWrapper {
    public PlanCircuit PlanCircuit { get; }

    public bool IsRoomLocated => PlanCircuit.IsRoomLocated;

    public PlanCircuitWrapper(PlanCircuit planCircuit) {
        PlanCircuit = planCircuit ?? throw new ArgumentNullException(nameof(planCircuit));
    }
}
