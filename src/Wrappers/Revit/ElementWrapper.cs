/*
 * Wraps any Revit Element, forwarding identity, phase, parameter, geometry and extensible-storage
 * calls and wrapping what Revit returns. Each instance builds its own DocumentWrapper over the
 * element's document at construction. The parameter sequences are iterators, so they read from
 * Revit only when enumerated and yield new wrappers every time. OverallHeight and OverallWidth
 * search parameters by a substring of the name and format the first match through AsTextInMeters.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Brameria.Wrappers.Revit
{
    public class ElementWrapper : IElementWrapper
    {
        public ElementId CreatedPhaseId => Element.CreatedPhaseId;

        /// <summary>
        /// Each element gets its own DocumentWrapper, and disposing it disposes the shared Revit
        /// document.
        /// </summary>
        public IDocumentWrapper Document { get; }

        public Element Element { get; }

        public ElementId Id => Element.Id;

        /// <summary>
        /// Only point and curve locations are wrapped; any other location type, or no location,
        /// gives null.
        /// </summary>
        public ILocationWrapper? Location
        {
            get
            {
                switch (Element.Location)
                {
                    case LocationPoint p:
                        return new LocationPointWrapper(p);
                    case LocationCurve c:
                        return new LocationCurveWrapper(c);
                    default:
                        return null;
                }
            }
        }

        public string Name
        {
            get
            {
                return Element.Name;
            }

            set
            {
                Element.Name = value;
            }
        }

        /// <summary>
        /// This is deferred: Element.Parameters is walked on every enumeration, producing new
        /// ParameterWrapper objects each time.
        /// </summary>
        public IEnumerable<IParameterWrapper> Parameters
        {
            get
            {
                foreach (Parameter parameter in Element.Parameters)
                {
                    yield return new ParameterWrapper(parameter);
                }
            }
        }

        /// <summary>
        /// The type element is looked up when enumeration starts, not when the property is read. If
        /// no element exists for the type id, the sequence is empty.
        /// </summary>
        public IEnumerable<IParameterWrapper> TypeParameters
        {
            get
            {
                var unwrapedElementType = Element.Document.GetElement(Element.GetTypeId());

                if (unwrapedElementType != null)
                {
                    foreach (Parameter parameter in unwrapedElementType.Parameters)
                    {
                        yield return new ParameterWrapper(parameter);
                    }
                }
            }
        }

        public ElementId OwnerViewId => Element.OwnerViewId;

        public ElementId LevelId => Element.LevelId;

        /// <summary>
        /// A null category from Revit gives null, not a wrapper.
        /// </summary>
        public ICategoryWrapper Category
        {
            get
            {
                if (Element.Category != null)
                    return new CategoryWrapper(Element.Category);
                return null;
            }
        }

        public string UniqueId => Element.UniqueId;

        /// <summary>
        /// Returns the first parameter, in Element.Parameters order, whose definition name contains
        /// "OverallHeight" as a case-sensitive substring, so "OverallHeightMax" would also match. A
        /// length stored internally as 10 feet yields "3.048". When nothing matches, the text "0"
        /// is returned.
        /// </summary>
        public string OverallHeight
        {
            get
            {
                foreach (Parameter parameter in Element.Parameters)
                    if (parameter.Definition != null)
                        if (parameter.Definition.Name != null)
                            if (parameter.Definition.Name.Contains("OverallHeight"))
                                return AsTextInMeters(parameter);
                return "0";
            }
        }

        /// <summary>
        /// Uses the same search and formatting as OverallHeight, matching on "OverallWidth".
        /// </summary>
        public string OverallWidth
        {
            get
            {
                foreach (Parameter parameter in Element.Parameters)
                    if (parameter.Definition != null)
                        if (parameter.Definition.Name != null)
                            if (parameter.Definition.Name.Contains("OverallWidth"))
                                return AsTextInMeters(parameter);
                return "0";
            }
        }

        // A length parameter gives its value in metres, a text parameter its text.
        private static string AsTextInMeters(Parameter parameter) =>
            parameter.StorageType == StorageType.Double ? UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.Meters).ToString(System.Globalization.CultureInfo.InvariantCulture) : parameter.AsString();

        public ElementId DemolishedPhaseId { get { return Element.DemolishedPhaseId; } set { Element.DemolishedPhaseId = value; } }

        /// <summary>
        /// Returns null when the element belongs to no design option.
        /// </summary>
        public IDesignOptionWrapper? DesignOption
        {
            get
            {
                if (Element.DesignOption is null)
                    return null;
                else
                    return new DesignOptionWrapper(Element.DesignOption);
            }
        }

        /// <summary>
        /// A null element throws before the document wrapper is built, so afterwards neither
        /// Element nor Document is null.
        /// </summary>
        public ElementWrapper(Element element)
        {
            Element = element ?? throw new ArgumentNullException(nameof(element));

            Document = new DocumentWrapper(element.Document);
        }

        /// <summary>
        /// Both get_Parameter overloads turn a missing parameter into null rather than a wrapper.
        /// </summary>
        public IParameterWrapper get_Parameter(BuiltInParameter builtInParameter)
        {
            var parameter = Element.get_Parameter(builtInParameter);

            if (parameter == null)
                return null;

            return new ParameterWrapper(parameter);
        }

        public IParameterWrapper get_Parameter(Guid guid)
        {
            var parameter = Element.get_Parameter(guid);

            if (parameter == null)
                return null;

            return new ParameterWrapper(parameter);
        }

        /// <summary>
        /// geometryObject must be a GeometryObjectWrapper, since its Revit object is reached by
        /// cast.
        /// </summary>
        public ICollection<ElementId> GetGeneratingElementIds(IGeometryObjectWrapper geometryObject)
        {
            return Element.GetGeneratingElementIds(((GeometryObjectWrapper)geometryObject).GeometryObject);
        }

        public IGeometryElementWrapper GetGeometry(Options options)
        {
            return new GeometryElementWrapper(Element.get_Geometry(options));
        }

        /// <summary>
        /// A null, empty or whitespace name throws, while a name with no matching parameter returns
        /// null.
        /// </summary>
        public IParameterWrapper LookupParameter(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(name));

            var parameter = Element.LookupParameter(name);

            if (parameter == null)
                return null;

            return new ParameterWrapper(parameter);
        }

        public ElementId GetTypeId()
        {
            return Element.GetTypeId();
        }

        /// <summary>
        /// A null view passes null on to Revit; any other view must be a ViewWrapper.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(IViewWrapper? view)
        {
            return Element.get_BoundingBox(((ViewWrapper)view)?.View);
        }

        public ElementId ChangeTypeId(ElementId typeId)
        {
            return Element.ChangeTypeId(typeId);
        }

        /// <summary>
        /// entity must be an EntityWrapper. This pairs with DocumentWrapper.NewEntity and with
        /// GetEntity.
        /// </summary>
        public void SetEntity(IEntityWrapper entity)
        {
            if (entity == null)
                throw new ArgumentNullException(nameof(entity));

            Element.SetEntity(((EntityWrapper)entity).Entity);
        }

        public IEntityWrapper GetEntity(Schema schema)
        {
            if (schema == null)
                throw new ArgumentNullException(nameof(schema));

            return new EntityWrapper(Element.GetEntity(schema));
        }

        /// <summary>
        /// reference must be a ReferenceWrapper; a reference that resolves to no geometry returns
        /// null.
        /// </summary>
        public IGeometryObjectWrapper GetGeometryObjectFromReference(IReferenceWrapper reference)
        {
            if (reference == null)
                throw new ArgumentNullException(nameof(reference));

            var geometryObject = Element.GetGeometryObjectFromReference(((ReferenceWrapper)reference).Reference);

            if (geometryObject == null)
                return null;

            return geometryObject.CreateWrapper();
        }

        public ICollection<ElementId> GetMaterialIds(bool returnPaintMaterials)
        {
            return Element.GetMaterialIds(returnPaintMaterials);
        }

        /// <summary>
        /// Formats the name and numeric id; for example, an element named "Basic Wall" with id
        /// 12345 gives "Basic Wall (12345)".
        /// </summary>
        public override string ToString()
        {
            return $"{Name} ({Id.Value})";
        }
    }
}
