/*
 * Family parameter with its definition, storage type, formula state, reporting flag and the
 * element parameters associated with it.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IFamilyParameterWrapper
    {
        IParameterSetWrapper AssociatedParameters { get; }
        IDefinitionWrapper Definition { get; }
        string Formula { get; }
        bool IsDeterminedByFormula { get; }
        bool IsReporting { get; }
        StorageType StorageType { get; }
    }
}
