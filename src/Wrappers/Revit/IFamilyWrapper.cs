/*
 * Loaded family element that exposes its category id and the ids of its family symbols.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IFamilyWrapper : IElementWrapper
    {
        ElementId FamilyCategoryId { get; }
        IEnumerable<ElementId> GetFamilySymbolIds();
    }
}
