/*
 * Wraps an extensible-storage DataStorage element, keeping a typed reference beside the
 * ElementWrapper base.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Brameria.Wrappers.Revit
{
    internal class DataStorageWrapper : ElementWrapper, IDataStorageWrapper
    {
        public DataStorage DataStorage { get; }

        public DataStorageWrapper(DataStorage dataStorage) : base(dataStorage)
        {
            DataStorage = dataStorage ?? throw new ArgumentNullException(nameof(dataStorage));
        }

        /// <summary>
        /// Lists the GUIDs of the schemas whose entities are stored on this element.
        /// </summary>
        public IList<Guid> GetEntitySchemaGuids() => DataStorage.GetEntitySchemaGuids();
    }
}
