/*
 * Extensible-storage entity with typed field access by field name; the overload that takes a
 * ForgeTypeId reads the value in that unit.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IEntityWrapper
    {
        T Get<T>(string fieldName, ForgeTypeId unitTypeId);
        T Get<T>(string fieldName);
        bool IsValid();
        void Set<T>(string fieldName, T value);
    }
}
