/*
 * Exposes the FamilyManager of a family document through IFamilyManagerWrapper, converting between
 * wrapper interfaces and the Revit objects they hold. Incoming wrappers are unwrapped by casting
 * to the concrete FamilyParameterWrapper, ParameterWrapper or FamilyTypeWrapper, so only those
 * implementations can be passed in. Outgoing parameters and types are wrapped anew on each call,
 * and null results stay null. Set, SetFormula, RenameCurrentType and DeleteCurrentType act on
 * whichever type is current, so CurrentType has to be set first to target a particular type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FamilyManagerWrapper : IFamilyManagerWrapper
    {
        public IFamilyTypeWrapper CurrentType
        {
            // A null current type is returned as null rather than wrapped.
            get { return FamilyManager.CurrentType != null ? new FamilyTypeWrapper(FamilyManager.CurrentType) : null; }
            // With the null-conditional, assigning null passes null on to Revit instead of
            // throwing here. A value that is not a FamilyTypeWrapper throws InvalidCastException.
            set { FamilyManager.CurrentType = ((FamilyTypeWrapper)value)?.FamilyType; }
        }

        public FamilyManager FamilyManager { get; }

        /// <summary>
        /// Lazy. Each enumeration walks FamilyManager.Parameters again, filters it through
        /// ItemsNotNull and wraps every parameter in a new FamilyParameterWrapper.
        /// </summary>
        public IEnumerable<IFamilyParameterWrapper> Parameters
        {
            get
            {
                return FamilyManager.Parameters
                    .Cast<FamilyParameter>()
                    .ItemsNotNull()
                    .Select(fp => new FamilyParameterWrapper(fp));
            }
        }

        /// <summary>
        /// Same lazy pattern over FamilyManager.Types. Types added or deleted before enumeration
        /// starts are reflected in what it yields.
        /// </summary>
        public IEnumerable<IFamilyTypeWrapper> Types
        {
            get
            {
                return FamilyManager.Types
                    .Cast<FamilyType>()
                    .ItemsNotNull()
                    .Select(ft => new FamilyTypeWrapper(ft));
            }
        }

        public FamilyManagerWrapper(FamilyManager familyManager)
        {
            // Rejecting null here lets every member use FamilyManager without a further check.
            if (familyManager == null)
            {
                throw new ArgumentNullException(nameof(familyManager));
            }

            FamilyManager = familyManager;
        }

        public void AssociateElementParameterToFamilyParameter(IParameterWrapper parameter, IFamilyParameterWrapper familyParameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            // Only parameter is checked, and it must be a ParameterWrapper. familyParameter goes
            // through ?. so a null one reaches Revit as null.
            FamilyManager.AssociateElementParameterToFamilyParameter(((ParameterWrapper)parameter).Parameter, ((FamilyParameterWrapper)familyParameter)?.FamilyParameter);
        }

        public void DeleteCurrentType()
        {
            // Removes whichever type is current at the moment of the call.
            FamilyManager.DeleteCurrentType();
        }

        public IFamilyParameterWrapper get_Parameter(string parameterName)
        {
            var familyParameter = FamilyManager.get_Parameter(parameterName);

            // Returns null when Revit finds no parameter with that name.
            return familyParameter == null ? null : new FamilyParameterWrapper(familyParameter);
        }

        public IFamilyParameterWrapper get_Parameter(BuiltInParameter parameterId)
        {
            var familyParameter = FamilyManager.get_Parameter(parameterId);

            // Same null handling as the name lookup, keyed by built-in parameter.
            return familyParameter == null ? null : new FamilyParameterWrapper(familyParameter);
        }

        public void MakeNonReporting(IFamilyParameterWrapper parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            // The wrapper must be a FamilyParameterWrapper; the cast recovers the FamilyParameter
            // that Revit needs.
            FamilyManager.MakeNonReporting(((FamilyParameterWrapper)parameter).FamilyParameter);
        }

        public void MakeReporting(IFamilyParameterWrapper parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            FamilyManager.MakeReporting(((FamilyParameterWrapper)parameter).FamilyParameter);
        }

        public IFamilyTypeWrapper NewType(string typeName)
        {
            // The result is wrapped without a null check. If Revit returned null, the
            // FamilyTypeWrapper constructor would throw ArgumentNullException.
            return new FamilyTypeWrapper(FamilyManager.NewType(typeName));
        }

        public void RemoveParameter(IFamilyParameterWrapper familyParameter)
        {
            if (familyParameter == null)
            {
                throw new ArgumentNullException(nameof(familyParameter));
            }

            FamilyManager.RemoveParameter(((FamilyParameterWrapper)familyParameter).FamilyParameter);
        }

        public void RenameCurrentType(string newName)
        {
            // Renames the current type, so set CurrentType first to choose which type is renamed.
            FamilyManager.RenameCurrentType(newName);
        }

        /// <summary>
        /// The four Set overloads share one pattern: a non-null FamilyParameterWrapper is
        /// unwrapped, and the value's static type selects the matching FamilyManager.Set overload.
        /// That type is expected to fit the parameter's StorageType, for example a double for a
        /// Double parameter.
        /// </summary>
        public void Set(IFamilyParameterWrapper familyParameter, double valueAsDouble)
        {
            if (familyParameter == null)
            {
                throw new ArgumentNullException(nameof(familyParameter));
            }

            FamilyManager.Set(((FamilyParameterWrapper)familyParameter).FamilyParameter, valueAsDouble);
        }

        public void Set(IFamilyParameterWrapper familyParameter, int valueAsInt)
        {
            if (familyParameter == null)
            {
                throw new ArgumentNullException(nameof(familyParameter));
            }

            FamilyManager.Set(((FamilyParameterWrapper)familyParameter).FamilyParameter, valueAsInt);
        }

        public void Set(IFamilyParameterWrapper familyParameter, ElementId elementId)
        {
            if (familyParameter == null)
            {
                throw new ArgumentNullException(nameof(familyParameter));
            }

            // ElementId and string values are null-checked as well. The numeric overloads take
            // value types, which cannot be null.
            if (elementId == null)
            {
                throw new ArgumentNullException(nameof(elementId));
            }

            FamilyManager.Set(((FamilyParameterWrapper)familyParameter).FamilyParameter, elementId);
        }

        public void Set(IFamilyParameterWrapper familyParameter, string value)
        {
            if (familyParameter == null)
            {
                throw new ArgumentNullException(nameof(familyParameter));
            }

            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            FamilyManager.Set(((FamilyParameterWrapper)familyParameter).FamilyParameter, value);
        }

        public void SetFormula(IFamilyParameterWrapper familyParameter, string formula)
        {
            if (familyParameter == null)
            {
                throw new ArgumentNullException(nameof(familyParameter));
            }

            // Unlike the string Set overload, the formula text is not null-checked here and goes
            // to Revit as given.
            FamilyManager.SetFormula(((FamilyParameterWrapper)familyParameter).FamilyParameter, formula);
        }
    }
}
