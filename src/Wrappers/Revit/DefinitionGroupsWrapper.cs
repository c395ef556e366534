using Autodesk.Revit.DB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Brameria.Wrappers.Revit
{
    /// <summary>
    /// DosHelp: Обертка для ApiClass <see cref="DefinitionGroups"/>
    /// Представляет коллекцию определений группы параметров.
    /// </summary>
    public class DefinitionGroupsWrapper : IDefinitionGroupsWrapper
    {
        /// <summary>
        /// Получение ApiClass <see cref="Autodesk.Revit.DB.DefinitionGroups"/>
        /// </summary>
        public DefinitionGroups DefinitionGroups { get; }

        /// <summary>
        /// DosHelp: <see cref="DefinitionGroupsWrapper"/>
        /// </summary>
        public DefinitionGroupsWrapper(DefinitionGroups definitionGroups)
        {
            // A null collection is rejected here, so enumeration below never starts from null.
            DefinitionGroups = definitionGroups ?? throw new ArgumentNullException(nameof(definitionGroups));
        }

        /// <inheritdoc/>
        public IEnumerator<IDefinitionGroupWrapper> GetEnumerator()
        {
            // Lazy projection: each enumeration walks the Revit groups again and creates new
            // DefinitionGroupWrapper objects, so wrappers from separate passes are not the same
            // objects.
            return DefinitionGroups.Select(dg => new DefinitionGroupWrapper(dg)).GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration forwards to the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
