/*
 * Shared-parameter definition from a definition file, adding its GUID, its group and whether it is
 * hidden when it has no value.
 */
using Autodesk.Revit.DB;

using System;

namespace Brameria.Wrappers.Revit
{
    public interface IExternalDefinitionWrapper : IDefinitionWrapper
    {
        Guid GUID { get; }
        bool HideWhenNoValue { get; set; }
        ForgeTypeId GetGroupTypeId { get; }
    }
}
