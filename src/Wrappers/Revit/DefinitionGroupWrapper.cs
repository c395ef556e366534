using Autodesk.Revit.DB;
using System;

namespace Brameria.Wrappers.Revit
{
    /// <summary>
    /// DosHelp: Обертка для ApiClass <see cref="DefinitionGroup"/>
    /// Содержит именованные определения параметров и общие свойства группы параметров.
    /// </summary>
    public class DefinitionGroupWrapper : IDefinitionGroupWrapper
    {
        /// <summary>
        /// Получение ApiClass <see cref="Autodesk.Revit.DB.DefinitionGroup"/>
        /// </summary>
        public DefinitionGroup DefinitionGroup { get; }

        /// <inheritdoc/>
        public IDefinitionsWrapper Definitions => new DefinitionsWrapper(DefinitionGroup.Definitions);

        /// <summary>
        /// DosHelp: <see cref="DefinitionGroup"/>
        /// </summary>
        public DefinitionGroupWrapper(DefinitionGroup definitionGroup)
        {
            // A null group is rejected here; Definitions wraps whatever
            // DefinitionGroup.Definitions returns at the moment of each read.
            DefinitionGroup = definitionGroup ?? throw new ArgumentNullException(nameof(definitionGroup));
        }
    }
}
