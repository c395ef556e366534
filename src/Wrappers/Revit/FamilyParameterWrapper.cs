/*
 * Wraps a FamilyParameter, rejecting null, and forwards its formula, storage type and flags.
 * Definition and AssociatedParameters build a new DefinitionWrapper or ParameterSetWrapper on each
 * read, so repeated reads give distinct wrappers.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FamilyParameterWrapper : IFamilyParameterWrapper
    {
        public FamilyParameter FamilyParameter { get; }
        public string Formula => FamilyParameter.Formula;
        public IDefinitionWrapper Definition => new DefinitionWrapper(FamilyParameter.Definition);
        public StorageType StorageType => FamilyParameter.StorageType;
        public bool IsDeterminedByFormula => FamilyParameter.IsDeterminedByFormula;
        public bool IsReporting => FamilyParameter.IsReporting;
        public IParameterSetWrapper AssociatedParameters => new ParameterSetWrapper(FamilyParameter.AssociatedParameters);

        public FamilyParameterWrapper(FamilyParameter parameter)
        {
            FamilyParameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
        }
    }
}
