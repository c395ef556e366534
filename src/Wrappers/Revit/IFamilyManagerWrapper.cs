/*
 * Contract for editing a family document, managing its types and family parameters. Values written
 * through the Set overloads and SetFormula apply to CurrentType, so the caller selects a type
 * first; DeleteCurrentType and RenameCurrentType also act on that type.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IFamilyManagerWrapper
    {
        IFamilyTypeWrapper CurrentType { get; set; }
        IEnumerable<IFamilyParameterWrapper> Parameters { get; }
        IEnumerable<IFamilyTypeWrapper> Types { get; }
        void AssociateElementParameterToFamilyParameter(IParameterWrapper parameter, IFamilyParameterWrapper familyParameter);
        void DeleteCurrentType();
        IFamilyParameterWrapper get_Parameter(string parameterName);
        IFamilyParameterWrapper get_Parameter(BuiltInParameter parameterId);
        void MakeNonReporting(IFamilyParameterWrapper parameter);
        void MakeReporting(IFamilyParameterWrapper parameter);
        IFamilyTypeWrapper NewType(string typeName);
        void RemoveParameter(IFamilyParameterWrapper familyParameter);
        void RenameCurrentType(string newName);
        /// <summary>
        /// Pick the overload that matches the parameter's StorageType: double, integer, ElementId
        /// or string.
        /// </summary>
        void Set(IFamilyParameterWrapper familyParameter, double valueAsDouble);
        void Set(IFamilyParameterWrapper familyParameter, int valueAsInt);
        void Set(IFamilyParameterWrapper familyParameter, ElementId elementId);
        void Set(IFamilyParameterWrapper familyParameter, string value);
        void SetFormula(IFamilyParameterWrapper familyParameter, string formula);
    }
}
