/*
 * Document contract through which the add-in reads and edits a model. Its properties hand out
 * other wrappers for settings, family data, parameter bindings and phases, while the New* and Copy
 * methods create elements, views and bindings. Edits need a transaction from NewTransaction that
 * has been started, because Revit rejects model changes made outside one. The interface is
 * IDisposable, and family documents opened through EditFamily are separate documents that are
 * closed with Close.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using System;
using System.Collections.Generic;

namespace Brameria.Wrappers.Revit
{
    public interface IDocumentWrapper : IDisposable
    {
        string PathName { get; }
        bool IsFamilyDocument { get; }
        bool IsModifiable { get; }
        string Title { get; }

        ICreationDocumentWrapper Create { get; }
        IProjectLocationWrapper ActiveProjectLocation { get; set; }
        IApplicationWrapper Application { get; }
        ISettingsWrapper Settings { get; }
        IProjectInfoWrapper ProjectInformation { get; }
        IFamilyManagerWrapper FamilyManager { get; }
        IEnumerable<IPlanTopologyWrapper> PlanTopologies { get; }
        IBindingMapWrapper ParameterBindings { get; }
        IEnumerable<IPhaseWrapper> Phases { get; }

        ITransactionWrapper NewTransaction(string name);
        /// <summary>
        /// The single-id overload returns nothing; the collection overload returns every id Revit
        /// deleted, which can include dependent elements.
        /// </summary>
        void Delete(ElementId elementId);
        /// <summary>
        /// saveModified chooses whether unsaved changes are written first; the result reports
        /// whether closing succeeded.
        /// </summary>
        bool Close(bool saveModified);
        void SaveAs(string fullPath);
        void SaveAs(string fullPath, SaveAsOptions options);
        void LoadFamily(IDocumentWrapper targetDocument, IFamilyLoadOptions familyLoadOptions);
        void CopyElements(List<ElementId> elementsToCopy, IDocumentWrapper destinationDocument);
        void CopyElements(List<ElementId> elementsToCopy, IDocumentWrapper destinationDocument, CopyPasteOptions options);
        IFilteredElementCollectorWrapper NewFilteredElementCollector();
        ILevelWrapper NewLevel(double elevation);
        ICollection<ElementId> Delete(ICollection<ElementId> elementIds);
        ISketchPlaneWrapper NewSketchPlane(Plane plane);
        IViewPlanWrapper NewViewPlan(ElementId viewFamilyTypeId, ElementId levelId);
        IViewPlanWrapper NewAreaPlan(ElementId areaSchemeId, ElementId levelId);
        /// <summary>
        /// GetElement has three overloads, taking an ElementId, a unique id string or a Reference,
        /// and all of them return the base element wrapper.
        /// </summary>
        IElementWrapper GetElement(ElementId id);
        ITextNoteWrapper NewTextNote(ElementId viewId, XYZ position, double width, string text, ElementId typeId);
        ITextNoteWrapper NewTextNote(ElementId viewId, XYZ position, double width, string text, TextNoteOptions options);
        ITextNoteWrapper NewTextNote(ElementId viewId, XYZ position, string text, TextNoteOptions options);
        ICollection<ElementId> CopyElement(ElementId elementToCopy, XYZ translation);
        /// <summary>
        /// Success comes back as the bool, and the id of the new import comes back through
        /// elementId.
        /// </summary>
        bool Import(string file, DWGImportOptions options, IViewWrapper view, out ElementId elementId);
        IViewSheetWrapper NewViewSheet(ElementId titleBlockTypeId);
        IViewportWrapper NewViewport(ElementId viewSheetId, ElementId viewId, XYZ point);
        /// <summary>
        /// Check this before NewViewport, which places the view on the sheet.
        /// </summary>
        bool CanAddViewToSheet(ElementId viewSheetId, ElementId viewId);
        /// <summary>
        /// Regenerates the model so that geometry and other derived data reflect the edits made so
        /// far in the transaction.
        /// </summary>
        void Regenerate();
        ICategoryWrapper GetCategory(BuiltInCategory categoryId);
        bool Export(string folder, string name, List<IViewWrapper> views, DWFExportOptions options);
        IRoomTagWrapper NewRoomTag(LinkElementId roomId, UV point, ElementId viewId);
        void SetDefaultFamilyTypeId(ElementId familyCategoryId, ElementId familyTypeId);
        IFilteredElementCollectorWrapper NewFilteredElementCollector(ElementId viewId);
        IDocumentWrapper EditFamily(IFamilyWrapper loadedFamily);
        IEnergyAnalysisDetailModelWrapper NewEnergyAnalysisDetailModel(EnergyAnalysisDetailModelOptions options);
        IEnergyDataSettingsWrapper GetEnergyDataSettings();
        IElementWrapper GetElement(string uniqueId);
        ISpatialElementGeometryCalculatorWrapper NewSpatialElementGeometryCalculator();
        IDataStorageWrapper NewDataStorage();
        IEntityWrapper NewEntity(Guid schemaGuid);
        /// <summary>
        /// The get_ name follows Revit's indexed-property accessor convention; it returns the
        /// topology of one level, while PlanTopologies lists all of them.
        /// </summary>
        IPlanTopologyWrapper get_PlanTopology(ILevelWrapper level);
        IElementWrapper GetElement(Reference reference);
        /// <summary>
        /// Type and instance bindings tie a parameter definition to the categories in categorySet,
        /// and are inserted through ParameterBindings.
        /// </summary>
        IBindingWrapper NewTypeBinding(ICategorySetWrapper categorySet);
        IBindingWrapper NewInstanceBinding(ICategorySetWrapper categorySet);
        IEnergyAnalysisDetailModelWrapper GetMainEnergyAnalysisDetailModel();
        /// <summary>
        /// Returns the curve loop of the cutout the instance makes in the wall, and passes back the
        /// cut direction through cutDir.
        /// </summary>
        ICurveLoopWrapper GetInstanceCutoutFromWall(IWallWrapper wall, IFamilyInstanceWrapper familyInstance, out XYZ cutDir);
    }
}
