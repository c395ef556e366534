/*
 * Adapts a Revit Document to the IDocumentWrapper interface. Each member forwards to the Document
 * API and wraps what Revit returns. Most properties build a new wrapper on every read, so two
 * reads never give the same wrapper object. Arguments typed as wrapper interfaces are cast back to
 * their concrete wrapper classes to reach the Revit object, so callers must pass wrappers from
 * this layer or an InvalidCastException follows. Several lookups return null where Revit returns
 * nothing, and Dispose disposes the wrapped Document itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.IFC;
using Brameria.Exceptions;

namespace Brameria.Wrappers.Revit
{
	public class DocumentWrapper : IDocumentWrapper, IDisposable
	{
		/// <summary>
		/// The wrapped Revit document, set once in the constructor and never null. Other wrappers
		/// reach it by casting to DocumentWrapper.
		/// </summary>
		public Document Document { get; }

		public bool IsFamilyDocument => Document.IsFamilyDocument;

		public bool IsModifiable => Document.IsModifiable;

		public string Title => Document.Title;

		/// <summary>
		/// A new CreationDocumentWrapper is built around Document.Create on every read.
		/// </summary>
		public ICreationDocumentWrapper Create { get { return new CreationDocumentWrapper(Document.Create); } }

        /// <summary>
        /// A null PathName from Revit comes back as an empty string, so callers can test its length
        /// without a null check.
        /// </summary>
        public string PathName => Document.PathName ?? "";

        public IViewPlanWrapper NewAreaPlan(ElementId areaSchemeId, ElementId levelId)
        {
            var viewPlan = ViewPlan.CreateAreaPlan(Document, areaSchemeId, levelId);

            return new ViewPlanWrapper(viewPlan);
        }

        /// <summary>
        /// The setter unwraps the value by casting it, so it must be a ProjectLocationWrapper. The
        /// getter wraps the current location anew on each read.
        /// </summary>
        public IProjectLocationWrapper ActiveProjectLocation
		{
			get { return new ProjectLocationWrapper(Document.ActiveProjectLocation); }
			set { Document.ActiveProjectLocation = ((ProjectLocationWrapper) value).ProjectLocation; }
		}

        public IApplicationWrapper Application => new ApplicationWrapper(Document.Application);

		public ISettingsWrapper Settings => new SettingsWrapper(Document.Settings);

        /// <summary>
        /// Returns null, not a wrapper, when the document has no project information object.
        /// </summary>
        public IProjectInfoWrapper ProjectInformation
		{
			get
			{
				if (Document.ProjectInformation == null)
					return null;

				return new ProjectInfoWrapper(Document.ProjectInformation);
			}
		}

		/// <summary>
		/// Follows the same pattern as ProjectInformation: a null FamilyManager from Revit gives
		/// null instead of a wrapper.
		/// </summary>
		public IFamilyManagerWrapper FamilyManager
		{
			get
			{
				if (Document.FamilyManager != null)
					return new FamilyManagerWrapper(Document.FamilyManager);

				return null;
			}
		}

        /// <summary>
        /// This is a deferred query. Each enumeration walks Document.PlanTopologies again and
        /// builds new wrappers, and nothing is cached.
        /// </summary>
        public IEnumerable<IPlanTopologyWrapper> PlanTopologies => Document.PlanTopologies.Cast<PlanTopology>().Select(pt => new PlanTopologyWrapper(pt));

        public IBindingMapWrapper ParameterBindings => new BindingMapWrapper(Document.ParameterBindings);

        /// <summary>
        /// Uses the same deferred pattern as PlanTopologies, over Document.Phases.
        /// </summary>
        public IEnumerable<IPhaseWrapper> Phases => Document.Phases.Cast<Phase>().Select(p => new PhaseWrapper(p));

        /// <summary>
        /// A null document is rejected here, so every other member can dereference Document without
        /// its own check.
        /// </summary>
        public DocumentWrapper(Document document) => Document = document ?? throw new ArgumentNullException(nameof(document));

		public void Delete(ElementId elementId)
		{
			if (elementId == null)
				throw new ArgumentNullException(nameof(elementId));

			Document.Delete(elementId);
		}

		public bool Close(bool saveModified)
		{
			return Document.Close(saveModified);
		}

		public void SaveAs(string fullPath)
		{
			Document.SaveAs(fullPath);
		}

		public void SaveAs(string fullPath, SaveAsOptions options)
		{
			Document.SaveAs(fullPath, options);
		}

		/// <summary>
		/// Loads this document's family into targetDocument, which must be a DocumentWrapper
		/// because its Document is reached by cast. The load options go to Revit unchanged.
		/// </summary>
		public void LoadFamily(IDocumentWrapper targetDocument, IFamilyLoadOptions familyLoadOptions)
		{
			Document.LoadFamily(((DocumentWrapper) targetDocument).Document, familyLoadOptions);
		}

		/// <summary>
		/// Copies the listed elements into the destination document with no transform and no
		/// copy-paste options. Both arguments must be non-null, and the destination must be a
		/// DocumentWrapper.
		/// </summary>
		public void CopyElements(List<ElementId> elementsToCopy, IDocumentWrapper destinationDocument)
		{
			if (elementsToCopy == null)
				throw new ArgumentNullException(nameof(elementsToCopy));

			if (destinationDocument == null)
				throw new ArgumentNullException(nameof(destinationDocument));

			ElementTransformUtils.CopyElements(Document, elementsToCopy,
				((DocumentWrapper) destinationDocument).Document, null, null);
		}

		/// <summary>
		/// Performs the same copy as the two-argument overload, but also requires non-null options,
		/// which are forwarded to Revit.
		/// </summary>
		public void CopyElements(List<ElementId> elementsToCopy, IDocumentWrapper destinationDocument, CopyPasteOptions options)
		{
			if (elementsToCopy == null)
				throw new ArgumentNullException(nameof(elementsToCopy));

			if (destinationDocument == null)
				throw new ArgumentNullException(nameof(destinationDocument));

			if (options == null)
				throw new ArgumentNullException(nameof(options));

			ElementTransformUtils.CopyElements(Document, elementsToCopy,
				((DocumentWrapper) destinationDocument).Document, null, options);
		}

		/// <summary>
		/// Builds a collector over the whole document; the overload taking a view id limits it to
		/// that view.
		/// </summary>
		public IFilteredElementCollectorWrapper NewFilteredElementCollector()
		{
			return new FilteredElementCollectorWrapper(new FilteredElementCollector(Document));
		}

		/// <summary>
		/// The cast requires the wrapper that CreateWrapper builds for the new Level to implement
		/// ILevelWrapper; otherwise it throws InvalidCastException.
		/// </summary>
		public ILevelWrapper NewLevel(double elevation)
		{
			return (ILevelWrapper) Level.Create(Document, elevation).CreateWrapper();
		}

        /// <summary>
        /// Returns the ids that Revit reports as deleted; the collection goes to Revit without a
        /// null check.
        /// </summary>
        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            return Document.Delete(elementIds);
        }

        /// <summary>
        /// A null plane throws before Revit is called.
        /// </summary>
        public ISketchPlaneWrapper NewSketchPlane(Plane plane)
		{
			if (plane == null)
				throw new ArgumentNullException(nameof(plane));

			return new SketchPlaneWrapper(SketchPlane.Create(Document, plane));
		}

		public IViewPlanWrapper NewViewPlan(ElementId viewFamilyTypeId, ElementId levelId)
		{
			return new ViewPlanWrapper(ViewPlan.Create(Document, viewFamilyTypeId, levelId));
		}

		/// <summary>
		/// A null id throws, while an id with no element behind it returns null, so callers must
		/// handle the two cases differently.
		/// </summary>
		public IElementWrapper GetElement(ElementId id)
		{
			if (id == null)
				throw new ArgumentNullException(nameof(id));

			var revitElement = Document.GetElement(id);

			if (revitElement == null)
				return null;

			return revitElement.CreateWrapper();
		}

        /// <summary>
        /// The three NewTextNote overloads share the guards on view and position. This one names
        /// the text type by id and sets an explicit width; the text itself is not checked.
        /// </summary>
        public ITextNoteWrapper NewTextNote(ElementId viewId, XYZ position, double width, string text, ElementId typeId)
		{
			if (viewId == null)
				throw new ArgumentNullException(nameof(viewId));

			if (position == null)
				throw new ArgumentNullException(nameof(position));

			if (typeId == null)
				throw new ArgumentNullException(nameof(typeId));

			var textNote = TextNote.Create(Document, viewId, position, width, text, typeId);

			return new TextNoteWrapper(textNote);
		}

		/// <summary>
		/// Takes TextNoteOptions in place of a type id and keeps the explicit width.
		/// </summary>
		public ITextNoteWrapper NewTextNote(ElementId viewId, XYZ position, double width, string text, TextNoteOptions options)
		{
			if (viewId == null)
				throw new ArgumentNullException(nameof(viewId));

			if (position == null)
				throw new ArgumentNullException(nameof(position));

			if (options == null)
				throw new ArgumentNullException(nameof(options));

			var textNote = TextNote.Create(Document, viewId, position, width, text, options);

			return new TextNoteWrapper(textNote);
		}

		/// <summary>
		/// Omits the width, so Revit's TextNote.Create overload without a width is called.
		/// </summary>
		public ITextNoteWrapper NewTextNote(ElementId viewId, XYZ position, string text, TextNoteOptions options)
		{
			if (viewId == null)
				throw new ArgumentNullException(nameof(viewId));

			if (position == null)
				throw new ArgumentNullException(nameof(position));

			if (options == null)
				throw new ArgumentNullException(nameof(options));

			var textNote = TextNote.Create(Document, viewId, position, text, options);

			return new TextNoteWrapper(textNote);
		}

		/// <summary>
		/// Copies one element moved by translation and returns the ids of the copies that Revit
		/// creates.
		/// </summary>
		public ICollection<ElementId> CopyElement(ElementId elementToCopy, XYZ translation)
		{
			if (elementToCopy == null)
				throw new ArgumentNullException(nameof(elementToCopy));

			if (translation == null)
				throw new ArgumentNullException(nameof(translation));

			return ElementTransformUtils.CopyElement(Document, elementToCopy, translation);
		}

        /// <summary>
        /// A null, empty or whitespace path throws before Revit is called. The view must be a
        /// ViewWrapper. elementId receives the id Revit reports for the import, and Revit's bool
        /// result is returned unchanged.
        /// </summary>
        public bool Import(string file, DWGImportOptions options, IViewWrapper view, out ElementId elementId)
        {
            if (string.IsNullOrWhiteSpace(file))
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(file));

            return Document.Import(file, options, ((ViewWrapper)view).View, out elementId);
        }

        public IViewSheetWrapper NewViewSheet(ElementId titleBlockTypeId)
        {
            return new ViewSheetWrapper(ViewSheet.Create(Document, titleBlockTypeId));
        }

        /// <summary>
        /// Viewport.Create's result is wrapped only when it is non-null; otherwise null is
        /// returned. Callers can check CanAddViewToSheet first.
        /// </summary>
        public IViewportWrapper? NewViewport(ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            var viewport = Viewport.Create(Document, viewSheetId, viewId, point);

            return viewport != null ? new ViewportWrapper(viewport) : null;
        }

        public bool CanAddViewToSheet(ElementId viewSheetId, ElementId viewId)
		{
			return Viewport.CanAddViewToSheet(Document, viewSheetId, viewId);
		}

		public void Regenerate()
		{
			Document.Regenerate();
		}

		public ICategoryWrapper GetCategory(BuiltInCategory categoryId)
		{
			return new CategoryWrapper(Category.GetCategory(Document, categoryId));
		}

		/// <summary>
		/// Builds a ViewSet by unwrapping each view in list order, so every entry must be a
		/// ViewWrapper. The folder must be non-blank and views and options non-null, while name
		/// goes to Revit unchecked. The bool result is Revit's Export result.
		/// </summary>
		public bool Export(string folder, string name, List<IViewWrapper> views, DWFExportOptions options)
		{
			if (views == null)
				throw new ArgumentNullException(nameof(views));

			if (options == null)
				throw new ArgumentNullException(nameof(options));

			if (string.IsNullOrWhiteSpace(folder))
				throw new ArgumentException("Value cannot be null or whitespace.", nameof(folder));

			var viewSet = new ViewSet();

			views.ForEach(v => { viewSet.Insert(((ViewWrapper) v).View); });

			return Document.Export(folder, name, viewSet, options);
		}

		/// <summary>
		/// Calls Document.Create directly instead of going through the Create wrapper property, and
		/// wraps the new tag.
		/// </summary>
		public IRoomTagWrapper NewRoomTag(LinkElementId roomId, UV point, ElementId viewId)
		{
			return new RoomTagWrapper(Document.Create.NewRoomTag(roomId, point, viewId));
		}

		public void SetDefaultFamilyTypeId(ElementId familyCategoryId, ElementId familyTypeId)
		{
			Document.SetDefaultFamilyTypeId(familyCategoryId, familyTypeId);
		}

		/// <summary>
		/// Builds a collector limited to the elements of the given view.
		/// </summary>
		public IFilteredElementCollectorWrapper NewFilteredElementCollector(ElementId viewId)
		{
			return new FilteredElementCollectorWrapper(new FilteredElementCollector(Document, viewId));
		}

		/// <summary>
		/// Opens the family for editing only when Revit marks it editable, returning a new
		/// DocumentWrapper around the family document; otherwise it returns null. loadedFamily must
		/// be a FamilyWrapper, and disposing the returned wrapper disposes that family document.
		/// </summary>
		public IDocumentWrapper EditFamily(IFamilyWrapper loadedFamily)
		{
			if (((FamilyWrapper) loadedFamily).Family.IsEditable)
				return new DocumentWrapper(Document.EditFamily(((FamilyWrapper) loadedFamily).Family));

			return null;
		}

		public IEnergyAnalysisDetailModelWrapper NewEnergyAnalysisDetailModel(EnergyAnalysisDetailModelOptions options)
		{
			return new EnergyAnalysisDetailModelWrapper(EnergyAnalysisDetailModel.Create(Document, options));
		}

		public IEnergyDataSettingsWrapper GetEnergyDataSettings()
		{
			return new EnergyDataSettingsWrapper(EnergyDataSettings.GetFromDocument(Document));
		}

		/// <summary>
		/// Looks up an element by unique id; a missing element returns null, but the string itself
		/// is not checked.
		/// </summary>
		public IElementWrapper GetElement(string uniqueId)
		{
			var revitElement = Document.GetElement(uniqueId);

			if (revitElement == null)
				return null;

			return revitElement.CreateWrapper();
		}

		public ISpatialElementGeometryCalculatorWrapper NewSpatialElementGeometryCalculator()
		{
			return new SpatialElementGeometryCalculatorWrapper(new SpatialElementGeometryCalculator(Document));
		}

		public IDataStorageWrapper NewDataStorage()
		{
			return new DataStorageWrapper(DataStorage.Create(Document));
		}

		/// <summary>
		/// The entity is built only in memory from the schema GUID. It is attached to an element
		/// through ElementWrapper.SetEntity.
		/// </summary>
		public IEntityWrapper NewEntity(Guid schemaGuid)
		{
			return new EntityWrapper(new Entity(schemaGuid));
		}

		/// <summary>
		/// Requires a LevelWrapper so that the Revit Level can be passed to get_PlanTopology.
		/// </summary>
		public IPlanTopologyWrapper get_PlanTopology(ILevelWrapper level)
		{
			if (level == null)
				throw new ArgumentNullException(nameof(level));

			return new PlanTopologyWrapper(Document.get_PlanTopology(((LevelWrapper) level).Level));
		}

		public IElementWrapper GetElement(Reference reference)
		{
			return Document.GetElement(reference).CreateWrapper();
		}

		/// <summary>
		/// Both binding factories require a CategorySetWrapper. The new binding is not added to
		/// ParameterBindings here.
		/// </summary>
		public IBindingWrapper NewTypeBinding(ICategorySetWrapper categorySet)
		{
			if (categorySet == null)
				throw new ArgumentNullException(nameof(categorySet));

			return new BindingWrapper(new TypeBinding(((CategorySetWrapper) categorySet).CategorySet));
		}

		public IBindingWrapper NewInstanceBinding(ICategorySetWrapper categorySet)
		{
			if (categorySet == null)
				throw new ArgumentNullException(nameof(categorySet));

			return new BindingWrapper(new InstanceBinding(((CategorySetWrapper) categorySet).CategorySet));
		}

		/// <summary>
		/// Returns null when the document has no main energy analysis model.
		/// </summary>
		public IEnergyAnalysisDetailModelWrapper GetMainEnergyAnalysisDetailModel()
		{
			var energyModel = EnergyAnalysisDetailModel.GetMainEnergyAnalysisDetailModel(Document);

			if (energyModel == null)
				return null;

			return new EnergyAnalysisDetailModelWrapper(energyModel);
		}

		/// <summary>
		/// cutDir receives the cut direction from ExporterIFCUtils. The two arguments must be a
		/// WallWrapper and a FamilyInstanceWrapper, since both are unwrapped by cast.
		/// </summary>
		public ICurveLoopWrapper GetInstanceCutoutFromWall(IWallWrapper wall, IFamilyInstanceWrapper familyInstance,
			out XYZ cutDir)
		{
			if (wall == null)
				throw new ArgumentNullException(nameof(wall));

			if (familyInstance == null)
				throw new ArgumentNullException(nameof(familyInstance));

			var curveLoop = ExporterIFCUtils.GetInstanceCutoutFromWall(Document, ((WallWrapper) wall).Wall,
				((FamilyInstanceWrapper) familyInstance).FamilyInstance, out cutDir);

			return new CurveLoopWrapper(curveLoop);
		}

        /// <summary>
        /// The Transaction is created but not started; starting, committing or rolling back is left
        /// to the returned wrapper.
        /// </summary>
        public ITransactionWrapper NewTransaction(string name)
        {
            return new TransactionWrapper(new Transaction(Document, name));
        }

        /// <summary>
        /// Disposes the underlying Revit Document, which other wrappers of the same document also
        /// hold. For example, each ElementWrapper makes its own DocumentWrapper around its
        /// element's document.
        /// </summary>
        public void Dispose()
        {
            Document.Dispose();
        }
    }
}
