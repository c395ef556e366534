/*
 * Wraps a Revit FilteredElementCollector so element queries can be built and run through
 * IFilteredElementCollectorWrapper. Filter methods narrow the one wrapped collector in place, so
 * filters accumulate across calls. Most of them return this for chaining, but OfCategory returns
 * nothing and WhereElementIsElementType returns the raw Revit collector. Results are wrapped
 * through ElementExtensions.CreateWrapper, either lazily during enumeration or eagerly as a list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FilteredElementCollectorWrapper : IFilteredElementCollectorWrapper
    {
        public FilteredElementCollector FilteredElementCollector { get; }

        public FilteredElementCollectorWrapper(FilteredElementCollector filteredElementCollector)
        {
            FilteredElementCollector = filteredElementCollector ?? throw new ArgumentNullException(nameof(filteredElementCollector));
        }

        public void Dispose()
        {
            // Disposes the wrapped collector, which cannot be queried after this call.
            FilteredElementCollector.Dispose();
        }

        public IElementWrapper FirstElement()
        {
            var firstElement = FilteredElementCollector.FirstElement();

            // An empty result gives null instead of a wrapper.
            return firstElement == null ? null : ElementExtensions.CreateWrapper(firstElement);
        }

        public ElementId FirstElementId()
        {
            return FilteredElementCollector.FirstElementId();
        }

        /// <summary>
        /// Each enumeration iterates the collector with the filters applied so far, filters through
        /// ItemsNotNull, then wraps each element.
        /// </summary>
        public IEnumerator<IElementWrapper> GetEnumerator()
        {
            return FilteredElementCollector
                .Cast<Element>()
                .ItemsNotNull()
                .Select(e => ElementExtensions.CreateWrapper(e))
                .GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void OfCategory(BuiltInCategory builtInCategory)
        {
            // Narrows the wrapped collector in place; nothing is returned, so this call cannot be
            // chained.
            FilteredElementCollector.OfCategory(builtInCategory);
        }

        public void OfClass(Type type)
        {
            if (type == null)
            {
                // Null is rejected before it reaches Revit.
                throw new ArgumentNullException(nameof(type));
            }

            FilteredElementCollector.OfClass(type);
        }

        public ICollection<ElementId> ToElementIds()
        {
            return FilteredElementCollector.ToElementIds();
        }

        public IList<IElementWrapper> ToElements()
        {
            // Eager, unlike enumeration: every element is wrapped now into a list. ItemsNotNull is
            // not applied on this path.
            return FilteredElementCollector.ToElements()
                            .Select(e => ElementExtensions.CreateWrapper(e)).ToList();
        }

        public FilteredElementCollector WhereElementIsElementType()
        {
            // Revit narrows the same collector and returns it. The filter therefore still applies
            // to this wrapper, but a chain continued from the result works on the raw Revit
            // collector.
            return FilteredElementCollector.WhereElementIsElementType();
        }

        public IFilteredElementCollectorWrapper WhereElementIsNotElementType()
        {
            FilteredElementCollector.WhereElementIsNotElementType();

            return this;
        }

        public IFilteredElementCollectorWrapper WhereElementIsViewIndependent()
        {
            FilteredElementCollector.WhereElementIsViewIndependent();

            return this;
        }

        public IFilteredElementCollectorWrapper WherePasses(ElementFilter filter)
        {
            // Null is rejected before it reaches Revit. The filter then adds to any filters
            // already on the collector.
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            FilteredElementCollector.WherePasses(filter);

            return this;
        }
    }
}
