/*
 * Element query contract: filters narrow the set, and the results are then read as elements, as
 * ids, as the first match only, or by enumerating the collector directly.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IFilteredElementCollectorWrapper : IDisposable, IEnumerable<IElementWrapper>
    {
        IElementWrapper FirstElement();
        ElementId FirstElementId();
        /// <summary>
        /// OfCategory and OfClass return void, so they filter the collector in place and cannot be
        /// chained like the Where methods.
        /// </summary>
        void OfCategory(BuiltInCategory builtInCategory);
        void OfClass(Type type);
        ICollection<ElementId> ToElementIds();
        IList<IElementWrapper> ToElements();
        /// <summary>
        /// Returns Revit's own FilteredElementCollector, unlike the other Where methods, which
        /// return the wrapper.
        /// </summary>
        FilteredElementCollector WhereElementIsElementType();
        IFilteredElementCollectorWrapper WhereElementIsNotElementType();
        IFilteredElementCollectorWrapper WhereElementIsViewIndependent();
        IFilteredElementCollectorWrapper WherePasses(ElementFilter filter);
    }
}
