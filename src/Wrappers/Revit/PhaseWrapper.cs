/*
 * Wraps a phase element. Phase recasts the base Element on each access.
 */
namespace Brameria.Wrappers.Revit;

internal class PhaseWrapper : ElementWrapper, IPhaseWrapper {
    public Autodesk.Revit.DB.Phase Phase => (Autodesk.Revit.DB.Phase) Element;

    public PhaseWrapper(Autodesk.Revit.DB.Phase phase) : base(phase) { }
}
