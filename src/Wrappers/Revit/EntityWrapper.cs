/*
 * Wraps an extensible-storage Entity, rejecting null at construction. Typed field reads,
 * unit-aware reads, writes and the validity check are forwarded to it unchanged.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Brameria.Wrappers.Revit
{
    internal class EntityWrapper : IEntityWrapper
    {
        public Entity Entity { get; }

        public EntityWrapper(Entity entity)
        {
            Entity = entity ?? throw new System.ArgumentNullException(nameof(entity));
        }

        public T Get<T>(string fieldName) => Entity.Get<T>(fieldName);

        public T Get<T>(string fieldName, ForgeTypeId unitTypeId) =>
            Entity.Get<T>(fieldName, unitTypeId);

        public bool IsValid() => Entity.IsValid();

        /// <summary>
        /// Changes only this Entity object; storing it on an element happens elsewhere.
        /// </summary>
        public void Set<T>(string fieldName, T value) => Entity.Set<T>(fieldName, value);
    }
}
