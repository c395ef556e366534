/*
 * Wraps a Revit Family, rejecting null. It exposes the family's category id and the ElementIds of
 * its symbols as Revit returns them.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FamilyWrapper : ElementWrapper, IFamilyWrapper
    {
        public Family Family { get; }
        public ElementId FamilyCategoryId => Family.FamilyCategoryId;

        public FamilyWrapper(Family family) : base(family)
        {
            Family = family ?? throw new ArgumentNullException(nameof(family));
        }

        public IEnumerable<ElementId> GetFamilySymbolIds() => Family.GetFamilySymbolIds();
    }
}
