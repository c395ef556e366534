/*
 * Base contract for the element wrappers here: identity through Id and UniqueId, placement,
 * parameters, phases, geometry and extensible-storage access. Wrappers for walls, rooms, family
 * instances and others extend it, and Document links each element back to the document that owns
 * it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IElementWrapper
    {
        ICategoryWrapper Category { get; }
        ElementId CreatedPhaseId { get; }
        IDocumentWrapper Document { get; }
        ElementId Id { get; }
        ElementId LevelId { get; }
        ILocationWrapper Location { get; }
        IEnumerable<IParameterWrapper> Parameters { get; }
        IEnumerable<IParameterWrapper> TypeParameters { get; }
        string Name { get; set; }
        string OverallHeight { get; }
        string OverallWidth { get; }
        ElementId OwnerViewId { get; }
        string UniqueId { get; }
        ElementId DemolishedPhaseId { get; set; }
        IDesignOptionWrapper DesignOption { get; }
        ElementId ChangeTypeId(ElementId typeId);
        /// <summary>
        /// The get_ prefix follows Revit's indexed-property accessor naming; get_Parameter looks a
        /// parameter up by built-in id or by shared-parameter GUID, while LookupParameter matches
        /// it by name.
        /// </summary>
        BoundingBoxXYZ get_BoundingBox(IViewWrapper view);
        IParameterWrapper get_Parameter(BuiltInParameter builtInParameter);
        IParameterWrapper get_Parameter(Guid guid);
        /// <summary>
        /// GetEntity reads the extensible-storage entity for one schema; after its fields are
        /// changed through IEntityWrapper.Set, SetEntity writes it back, which needs an open
        /// transaction.
        /// </summary>
        IEntityWrapper GetEntity(Schema schema);
        ICollection<ElementId> GetGeneratingElementIds(IGeometryObjectWrapper geometryObject);
        IGeometryElementWrapper GetGeometry(Options options);
        IGeometryObjectWrapper GetGeometryObjectFromReference(IReferenceWrapper reference);
        ICollection<ElementId> GetMaterialIds(bool returnPaintMaterials);
        ElementId GetTypeId();
        IParameterWrapper LookupParameter(string name);
        void SetEntity(IEntityWrapper entity);
    }
}
