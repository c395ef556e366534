/*
 * Wraps a placed FamilyInstance. Every read of a related object builds a fresh wrapper: the
 * symbol, the host and the original geometry.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    internal class FamilyInstanceWrapper : InstanceWrapper, IFamilyInstanceWrapper
    {
        public FamilyInstance FamilyInstance { get; }
        public IFamilySymbolWrapper Symbol
        {
            get { return new FamilySymbolWrapper(FamilyInstance.Symbol); }
            // The value must be a non-null FamilySymbolWrapper. The cast unwraps it to the
            // FamilySymbol assigned to the instance. Any other implementation throws
            // InvalidCastException.
            set { FamilyInstance.Symbol = ((FamilySymbolWrapper)value).FamilySymbol; }
        }
        public IElementWrapper Host
        {
            get
            {
                var host = FamilyInstance.Host;

                // An instance without a host yields null. Otherwise
                // ElementExtensions.CreateWrapper chooses the wrapper type for the host element.
                return host == null ? null : ElementExtensions.CreateWrapper(host);
            }
        }
        public bool IsVoidInstanceCuttingElement => InstanceVoidCutUtils.IsVoidInstanceCuttingElement(FamilyInstance);

        public IGeometryElementWrapper GetOriginalGeometry(Options options)
        {
            // Builds a new GeometryElementWrapper from the geometry Revit returns for the given
            // options.
            return new GeometryElementWrapper(FamilyInstance.GetOriginalGeometry(options));
        }

        public FamilyInstanceWrapper(FamilyInstance familyInstance) : base(familyInstance)
        {
            FamilyInstance = familyInstance;
        }

    }
}
