/*
 * Holds a non-null FamilyType so it can pass through the wrapper interfaces. FamilyManagerWrapper
 * recovers it by casting back.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FamilyTypeWrapper : IFamilyTypeWrapper
    {
        public FamilyType FamilyType { get; }
        public string Name => FamilyType.Name;

        public FamilyTypeWrapper(FamilyType familyType)
        {
            FamilyType = familyType ?? throw new System.ArgumentNullException(nameof(familyType));
        }
    }
}
