/*
 * Exposes a shared-parameter ExternalDefinition through IExternalDefinitionWrapper, on top of the
 * general DefinitionWrapper. It forwards the GUID, the group type id and the HideWhenNoValue flag.
 */
using System;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class ExternalDefinitionWrapper : DefinitionWrapper, IExternalDefinitionWrapper
    {
        #region Properties
        public ExternalDefinition ExternalDefinition { get; }

        public Guid GUID => ExternalDefinition.GUID;

        /// <summary>
        /// A property that calls GetGroupTypeId on every read; the value is not stored.
        /// </summary>
        public ForgeTypeId GetGroupTypeId => ExternalDefinition.GetGroupTypeId();

        public bool HideWhenNoValue
        {
            get { return ExternalDefinition.HideWhenNoValue; }
            set { ExternalDefinition.HideWhenNoValue = value; }
        }
        #endregion

        public ExternalDefinitionWrapper(ExternalDefinition externalDefinition) : base(externalDefinition)
        {
            ExternalDefinition = externalDefinition;
        }
    }
}
