using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    /// <summary>
    /// Обертка для ApiClass <see cref="Autodesk.Revit.DB.DefinitionFile"/>
    /// Группы параметров для различных дисциплин проектирования.
    /// </summary>
    public class DefinitionFileWrapper : IDefinitionFileWrapper
    {
        /// <summary>
        /// Получение ApiClass <see cref="Autodesk.Revit.DB.DefinitionFile"/>
        /// </summary>
        public DefinitionFile DefinitionFile { get; }

        /// <inheritdoc/>
        public IDefinitionGroupsWrapper Groups => new DefinitionGroupsWrapper(DefinitionFile.Groups);

        /// <summary>
        /// <para><see cref="DefinitionFileWrapper"/></para>
        /// </summary>
        public DefinitionFileWrapper(DefinitionFile definitionFile)
        {
            // The file is stored as given; Groups builds a new DefinitionGroupsWrapper on every
            // read, so group lists are never cached here.
            DefinitionFile = definitionFile;
        }
    }
}
