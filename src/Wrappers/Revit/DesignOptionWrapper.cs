/*
 * Wraps a Revit DesignOption element and reports whether it is the primary option.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class DesignOptionWrapper : ElementWrapper, IDesignOptionWrapper
    {
        /// <summary>
        /// Casts the base Element back to DesignOption on every read instead of storing a typed
        /// reference.
        /// </summary>
        public bool IsPrimary => ((DesignOption)Element).IsPrimary;

        public DesignOptionWrapper(DesignOption designOption) : base(designOption)
        {
        }
    }
}
