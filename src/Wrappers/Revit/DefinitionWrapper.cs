using Autodesk.Revit.DB;
using System;

namespace Brameria.Wrappers.Revit
{
    /// <summary>
    /// DosHelp: Обертка для <see cref="Definition"/>
    /// Простой базовый класс для именованных определений параметров.
    /// </summary>
    public class DefinitionWrapper : IDefinitionWrapper
    {
        /// <summary>
        /// Получение <see cref="Definition"/>
        /// </summary>
        public Definition Definition { get; }

        /// <inheritdoc />
        public string Name => Definition.Name;

        /// <summary>
        /// DosHelp: <see cref="DefinitionWrapper"/>
        /// </summary>
        public DefinitionWrapper(Definition definition)
        {
            // Only the Definition reference is kept; Name is read from it on every access rather
            // than copied here.
            Definition = definition ?? throw new ArgumentNullException(nameof(definition));
        }
    }
}
