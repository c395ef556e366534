// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.Exceptions;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public ElementId(long id) => Value = id;
        public ElementId(BuiltInCategory id) => Value = (long)id;
        public ElementId(BuiltInParameter id) => Value = (long)id;
        public static ElementId InvalidElementId { get; } = new ElementId(-1L);
        public long Value { get; }
        public bool Equals(ElementId other) => other is not null && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public int CompareTo(ElementId other) => Value.CompareTo(other?.Value ?? long.MinValue);
        public override string ToString() => Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public class Element : IDisposable
    {
        private readonly Dictionary<BuiltInParameter, Parameter> builtInParameters = new();
        private readonly Dictionary<ElementId, Parameter> sharedParameters = new();
        private readonly Dictionary<string, Parameter> familyParameters = new();
        private readonly Dictionary<Guid, Entity> entities = new();
        private ElementType type;
        private ElementId typeId;

        public ElementId Id { get; internal set; }
        public Document Document { get; internal set; }
        /// <summary>
        /// Here each object gets a new GUID string, whereas Revit keeps an element's UniqueId in
        /// the document, so it stays stable across sessions.
        /// </summary>
        public string UniqueId { get; } = Guid.NewGuid().ToString();
        public virtual string Name { get; set; } = "";
        public BuiltInCategory BuiltInCategory { get; set; } = BuiltInCategory.INVALID;
        public Category Category
        {
            get => BuiltInCategory == BuiltInCategory.INVALID || Document == null ? null : Document.Settings.Categories[BuiltInCategory];
            set => BuiltInCategory = value?.BuiltInCategory ?? BuiltInCategory.INVALID;
        }
        public Location Location { get; set; }
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;
        public ElementId CreatedPhaseId { get; set; } = ElementId.InvalidElementId;
        public ElementId DemolishedPhaseId { get; set; } = ElementId.InvalidElementId;
        public DesignOption DesignOption { get; set; }
        public BoundingBoxXYZ BoundingBox { get; set; }
        public GeometryElement Geometry { get; set; }
        public IList<ElementId> MaterialIds { get; } = new List<ElementId>();

        public ElementId GetTypeId() => type?.Id ?? typeId ?? ElementId.InvalidElementId;
        /// <summary>
        /// Changes the type with no open-transaction check, whereas Revit throws when a document is
        /// modified outside a transaction.
        /// </summary>
        public ElementId ChangeTypeId(ElementId typeId) { (type, this.typeId) = (null, typeId); return typeId; }
        protected T GetTypeElement<T>() where T : ElementType => type as T ?? Document?.GetElement(GetTypeId()) as T;
        protected void SetTypeElement(ElementType elementType) => (type, typeId) = (elementType, null);

        /// <summary>
        /// Both getters ignore their argument and return the stored value, whereas Revit computes
        /// the box for the given view and the geometry for the given Options.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;
        public GeometryElement get_Geometry(Options options) => Geometry;
        public GeometryObject GetGeometryObjectFromReference(Reference reference) => reference?.GeometryObject;
        public ICollection<ElementId> GetGeneratingElementIds(GeometryObject geometryObject) => throw new NotSupportedException();
        /// <summary>
        /// Ignores returnPaintMaterials, whereas Revit returns only the paint materials when it is
        /// true.
        /// </summary>
        public ICollection<ElementId> GetMaterialIds(bool returnPaintMaterials) => MaterialIds.ToList();

        public Parameter SetBuiltInParameter(BuiltInParameter id, object value, string name = null, bool isReadOnly = false)
        {
            var storageType = value switch { string => StorageType.String, int or bool => StorageType.Integer, double => StorageType.Double, ElementId => StorageType.ElementId, _ => StorageType.None };
            var parameter = new Parameter(this, new InternalDefinition(name ?? id.ToString(), id), storageType, new ElementId(id)) { IsReadOnly = isReadOnly };
            parameter.Store(value is bool b ? (b ? 1 : 0) : value);
            return builtInParameters[id] = parameter;
        }

        /// <summary>Lays out a length that the element's family defines: no built-in id, found by its name.</summary>
        public Parameter SetFamilyParameter(string name, double value)
        {
            var parameter = new Parameter(this, new InternalDefinition(name, BuiltInParameter.INVALID), StorageType.Double, ElementId.InvalidElementId);
            parameter.Store(value);
            return familyParameters[name] = parameter;
        }

        public Parameter get_Parameter(BuiltInParameter parameterId) => builtInParameters.GetValueOrDefault(parameterId);
        public Parameter get_Parameter(Guid guid) => SharedParameters().FirstOrDefault(p => p.SharedGuid == guid);
        public Parameter LookupParameter(string name) => Parameters.FirstOrDefault(p => p.Definition.Name == name);
        public ParameterSet Parameters => new ParameterSet(builtInParameters.Values.Concat(familyParameters.Values).Concat(SharedParameters()));

        private IEnumerable<Parameter> SharedParameters()
        {
            if (Document == null) yield break;
            foreach (var (definition, binding) in Document.ParameterBindings.Entries)
            {
                if (binding is not ElementBinding eb || (binding is TypeBinding) != (this is ElementType)) continue;
                if (BuiltInCategory == BuiltInCategory.INVALID || !eb.Categories.Contains(BuiltInCategory)) continue;
                if (!sharedParameters.TryGetValue(definition.Id, out var parameter))
                    sharedParameters[definition.Id] = parameter = new Parameter(this, definition, Parameter.StorageTypeOf(definition.GetDataType()), definition.Id);
                yield return parameter;
            }
        }

        public Entity GetEntity(Schema schema) => entities.TryGetValue((schema ?? throw new ArgumentNullException(nameof(schema))).GUID, out var entity) ? entity.Clone() : new Entity();
        public IList<Guid> GetEntitySchemaGuids() => entities.Keys.ToList();
        public void SetEntity(Entity entity)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));
            if (!entity.IsValid()) throw new Exceptions.ArgumentException("The entity is not valid.");
            Document?.CheckModifiable();
            var guid = entity.Schema.GUID;
            var old = entities.GetValueOrDefault(guid);
            entities[guid] = entity.Clone();
            Document?.Journal(() => { if (old == null) entities.Remove(guid); else entities[guid] = old; });
        }

        public override string ToString() => $"{GetType().Name} {Name} [{Id}]";
        public virtual void Dispose() { }
    }

    public class ElementType : Element
    {
        public virtual string FamilyName { get; set; } = "";
        /// <summary>
        /// Throws here, whereas Revit creates and returns a copy of the type under the new name.
        /// </summary>
        public ElementType Duplicate(string name) => throw new NotSupportedException();
    }

    public class HostObject : Element
    {
        /// <summary>
        /// Ignores all four flags and returns only the family instances whose Host is this element,
        /// whereas Revit also reports openings, shadows and embedded walls as the flags ask.
        /// </summary>
        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts) =>
            Document == null ? new List<ElementId>() : Document.Elements.OfType<FamilyInstance>().Where(i => i.Host == this).Select(i => i.Id).ToList();
    }

    public class HostObjAttributes : ElementType
    {
        private CompoundStructure compoundStructure;
        public CompoundStructure GetCompoundStructure() => compoundStructure;
        public void SetCompoundStructure(CompoundStructure structure) => compoundStructure = structure;
        public ThermalProperties ThermalProperties { get; set; }
    }

    public class Wall : HostObject
    {
        public Wall() => BuiltInCategory = BuiltInCategory.OST_Walls;
        public WallType WallType { get => GetTypeElement<WallType>(); set => SetTypeElement(value ?? throw new ArgumentNullException(nameof(value))); }
        public double Width => WallType?.Width ?? 0;
        public XYZ Orientation { get; set; }
        public bool Flipped { get; set; }
    }

    public class WallType : HostObjAttributes
    {
        private double? width;
        public WallType() => BuiltInCategory = BuiltInCategory.OST_Walls;
        public WallKind Kind { get; set; } = WallKind.Basic;
        public double Width { get => width ?? GetCompoundStructure()?.GetWidth() ?? 0; set => width = value; }
    }

    public class CeilingAndFloor : HostObject { }

    public class Floor : CeilingAndFloor
    {
        public Floor() => BuiltInCategory = BuiltInCategory.OST_Floors;
        public FloorType FloorType { get => GetTypeElement<FloorType>(); set => SetTypeElement(value); }
    }

    public class Ceiling : CeilingAndFloor
    {
        public Ceiling() => BuiltInCategory = BuiltInCategory.OST_Ceilings;
    }

    public class FloorType : HostObjAttributes
    {
        public FloorType() => BuiltInCategory = BuiltInCategory.OST_Floors;
    }

    public class CeilingType : HostObjAttributes
    {
        public CeilingType() => BuiltInCategory = BuiltInCategory.OST_Ceilings;
    }

    public class RoofBase : HostObject
    {
        public RoofBase() => BuiltInCategory = BuiltInCategory.OST_Roofs;
        public RoofType RoofType { get => GetTypeElement<RoofType>(); set => SetTypeElement(value); }
    }

    public class RoofType : HostObjAttributes
    {
        public RoofType() => BuiltInCategory = BuiltInCategory.OST_Roofs;
    }

    public class Instance : Element { }

    public class FamilyInstance : Instance
    {
        public FamilySymbol Symbol { get => GetTypeElement<FamilySymbol>(); set => SetTypeElement(value ?? throw new ArgumentNullException(nameof(value))); }
        public Element Host { get; set; }
        public XYZ FacingOrientation { get; set; }
        public XYZ HandOrientation { get; set; }
        public bool FacingFlipped { get; set; }
        public bool HandFlipped { get; set; }
        /// <summary>
        /// Throws here, whereas Revit returns the instance's geometry before cuts and joins.
        /// </summary>
        public GeometryElement GetOriginalGeometry(Options options) => throw new NotSupportedException();
    }

    public class FamilySymbol : ElementType
    {
        private FamilyThermalProperties thermalProperties;
        public Family Family { get; set; }
        public override string FamilyName { get => Family?.Name ?? base.FamilyName; set => base.FamilyName = value; }
        public FamilyThermalProperties GetThermalProperties() => thermalProperties;
        public void SetThermalProperties(FamilyThermalProperties properties) => thermalProperties = properties;
    }

    public class Family : Element
    {
        public bool IsEditable { get; set; }
        public ElementId FamilyCategoryId => Category?.Id ?? ElementId.InvalidElementId;
        public ISet<ElementId> GetFamilySymbolIds() => Document == null ? new HashSet<ElementId>() : Document.Elements.OfType<FamilySymbol>().Where(s => s.Family == this).Select(s => s.Id).ToHashSet();
    }

    public class RevitLinkInstance : Instance
    {
        /// <summary>
        /// Throws here, whereas Revit returns the linked document, or null when the link is not
        /// loaded.
        /// </summary>
        public Document GetLinkDocument() => throw new NotSupportedException();
    }

    public class ImportInstance : Instance { }

    public class Level : Element
    {
        private double? projectElevation;
        public double Elevation { get; set; }
        public double ProjectElevation { get => projectElevation ?? Elevation; set => projectElevation = value; }
        public static Level Create(Document document, double elevation) => (document ?? throw new ArgumentNullException(nameof(document))).Add(new Level { Elevation = elevation });
    }

    public class Phase : Element { }

    public class DesignOption : Element
    {
        public bool IsPrimary { get; set; }
    }

    public class Material : Element
    {
        public Color Color { get; set; } = new Color(127, 127, 127);
        public string MaterialCategory { get; set; } = "";
        public string MaterialClass { get; set; } = "";
        public int Shininess { get; set; }
        public int Smoothness { get; set; }
        public int Transparency { get; set; }
        public bool UseRenderAppearanceForShading { get; set; }
        public ElementId AppearanceAssetId { get; set; } = ElementId.InvalidElementId;
        public ElementId StructuralAssetId { get; set; } = ElementId.InvalidElementId;
        public ElementId ThermalAssetId { get; set; } = ElementId.InvalidElementId;
    }

    public class PropertySetElement : Element
    {
        private ThermalAsset thermalAsset;
        private StructuralAsset structuralAsset;
        public static PropertySetElement Create(Document document, ThermalAsset asset) => document.Add(new PropertySetElement { thermalAsset = asset, Name = asset?.Name ?? "" });
        public static PropertySetElement Create(Document document, StructuralAsset asset) => document.Add(new PropertySetElement { structuralAsset = asset, Name = asset?.Name ?? "" });
        public ThermalAsset GetThermalAsset() => thermalAsset;
        public StructuralAsset GetStructuralAsset() => structuralAsset;
    }

    public class ProjectInfo : Element { }

    public class ProjectLocation : Instance
    {
        private ProjectPosition position = new ProjectPosition(0, 0, 0, 0);
        /// <summary>
        /// Ignores the point and returns the one stored position, whereas Revit gives the project
        /// position at that point.
        /// </summary>
        public ProjectPosition GetProjectPosition(XYZ point) => position;
        public void SetProjectPosition(XYZ point, ProjectPosition position) => this.position = position ?? throw new ArgumentNullException(nameof(position));
        public SiteLocation GetSiteLocation() => Document?.SiteLocation;
    }

    public class SiteLocation : ElementType
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Elevation { get; set; }
        public double TimeZone { get; set; }
        public string PlaceName { get; set; } = "";
        public string WeatherStationName { get; set; } = "";
    }

    public class BasePoint : Element { }

    public class SpatialElement : Element
    {
        public string Number { get; set; } = "";
        public double Area { get; set; }
        public Level Level => Document?.GetElement(LevelId) as Level;
        public double BaseOffset { get; set; }
        public double UnboundedHeight { get; set; }
        public IList<IList<BoundarySegment>> BoundarySegments { get; } = new List<IList<BoundarySegment>>();
        /// <summary>
        /// Ignores the options, which in Revit choose the boundary location; each call returns
        /// fresh copies of the stored loops.
        /// </summary>
        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options) => BoundarySegments.Select(l => (IList<BoundarySegment>)l.ToList()).ToList();
    }

    public class Area : SpatialElement { }
    public class AreaScheme : Element { }
    public class AreaTag : Element { }

    public class CurveElement : Element
    {
        public Element LineStyle { get; set; }
        /// <summary>
        /// Throws here, whereas Revit returns the curve element's type.
        /// </summary>
        public CurveElementType CurveElementType => throw new NotSupportedException();
        public Curve GeometryCurve { get; set; }
    }

    public class ModelCurve : CurveElement
    {
        public GraphicsStyle Subcategory { get; set; }
    }

    public class ModelLine : ModelCurve { }
    public class CurveElementType : ElementType { }

    public class View : Element
    {
        public Level GenLevel { get; set; }
        public bool IsTemplate { get; set; }
        public BoundingBoxUV Outline { get; set; }
        public int Scale { get; set; } = 100;
        public BoundingBoxXYZ CropBox { get; set; }
        public bool AreAnnotationCategoriesHidden { get; set; }
        public ElementId ViewTemplateId { get; set; } = ElementId.InvalidElementId;
        public bool CropBoxActive { get; set; }
        public bool CropBoxVisible { get; set; }
        public void ApplyViewTemplateParameters(View otherView) => throw new NotSupportedException();
    }

    public class ViewPlan : View
    {
        public AreaScheme AreaScheme { get; set; }
        public ElementId Duplicate(ViewDuplicateOption duplicateOption) => throw new NotSupportedException();
        public static ViewPlan Create(Document document, ElementId viewFamilyTypeId, ElementId levelId) => throw new NotSupportedException();
        public static ViewPlan CreateAreaPlan(Document document, ElementId areaSchemeId, ElementId levelId) => throw new NotSupportedException();
    }

    public class ViewSheet : View
    {
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId) => throw new NotSupportedException();
    }

    public class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; set; }
    }

    public class Viewport : Element
    {
        public XYZ GetBoxCenter() => throw new NotSupportedException();
        public Outline GetBoxOutline() => throw new NotSupportedException();
        public void SetBoxCenter(XYZ newCenterPoint) => throw new NotSupportedException();
        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point) => throw new NotSupportedException();
        public static bool CanAddViewToSheet(Document document, ElementId viewSheetId, ElementId viewId) => throw new NotSupportedException();
    }

    public class TextElement : Element { }

    public class TextNote : TextElement
    {
        public static TextNote Create(Document document, ElementId viewId, XYZ position, double width, string text, ElementId typeId) => throw new NotSupportedException();
        public static TextNote Create(Document document, ElementId viewId, XYZ position, double width, string text, TextNoteOptions options) => throw new NotSupportedException();
        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, TextNoteOptions options) => throw new NotSupportedException();
    }

    public class TextElementType : ElementType { }
    public class TextNoteType : TextElementType { }

    public class GraphicsStyle : Element
    {
        public Category GraphicsStyleCategory { get; set; }
        public GraphicsStyleType GraphicsStyleType { get; set; }
    }

    public class SketchPlane : Element
    {
        public Plane GetPlane() => throw new NotSupportedException();
        public static SketchPlane Create(Document document, Plane plane) => throw new NotSupportedException();
    }

    public class ReferencePlane : Element
    {
        public XYZ Normal => throw new NotSupportedException();
        public Plane GetPlane() => throw new NotSupportedException();
    }

    public class ParameterElement : Element
    {
        internal InternalDefinition Definition { get; set; }
        public InternalDefinition GetDefinition() => Definition;
    }

    public class SharedParameterElement : ParameterElement
    {
        public Guid GuidValue { get; internal set; }
        public static SharedParameterElement Lookup(Document document, Guid guid) => document.Elements.OfType<SharedParameterElement>().FirstOrDefault(e => e.GuidValue == guid);
    }

    public class Extrusion : Element
    {
        public bool IsSolid { get; set; } = true;
    }

    public class PhaseArray : List<Phase>
    {
        public PhaseArray(IEnumerable<Phase> phases) : base(phases) { }
        public int Size => Count;
        public bool IsEmpty => Count == 0;
    }

    public class Document : IDisposable
    {
        private readonly SortedDictionary<long, Element> elements = new();
        private long nextId = 100000;
        private ProjectInfo projectInformation;
        private ProjectLocation activeProjectLocation;
        private SiteLocation siteLocation;
        private Creation.Document create;

        public Document()
        {
            Settings = new Settings(this);
            ParameterBindings = new BindingMap(this);
            projectInformation = Add(new ProjectInfo { Name = "Informations sur le projet" });
            siteLocation = Add(new SiteLocation { Name = "Site" });
            activeProjectLocation = Add(new ProjectLocation { Name = "Interne" });
        }

        public ApplicationServices.Application Application { get; set; } = new ApplicationServices.Application();
        public string Title { get; set; } = "Projet1";
        public string PathName { get; set; } = "";
        public bool IsFamilyDocument { get; set; }
        /// <summary>
        /// This is always false here, whereas Revit reports true for a document that was opened
        /// read-only.
        /// </summary>
        public bool IsReadOnly => false;
        public bool IsModifiable => OpenTransaction != null;
        public Settings Settings { get; }
        public BindingMap ParameterBindings { get; }
        public Creation.Document Create => create ??= new Creation.Document();
        /// <summary>
        /// Throws for a family document, where Revit returns its FamilyManager; project documents
        /// get null in both.
        /// </summary>
        public FamilyManager FamilyManager => IsFamilyDocument ? throw new NotSupportedException() : null;
        public IEnumerable<PlanTopology> PlanTopologies => throw new NotSupportedException();
        public PhaseArray Phases => new PhaseArray(elements.Values.OfType<Phase>());
        public ProjectInfo ProjectInformation { get => IsFamilyDocument ? null : projectInformation; set => projectInformation = value; }
        public ProjectLocation ActiveProjectLocation { get => activeProjectLocation; set => activeProjectLocation = value ?? throw new ArgumentNullException(nameof(value)); }
        public SiteLocation SiteLocation { get => siteLocation; set => siteLocation = value ?? throw new ArgumentNullException(nameof(value)); }

        internal Transaction OpenTransaction { get; set; }
        internal IEnumerable<Element> Elements => elements.Values.ToList();
        internal void CheckModifiable() { if (!IsModifiable) throw new ModificationOutsideTransactionException(); }
        internal void Journal(Action undo) => OpenTransaction?.Undo.Add(undo);

        /// <summary>
        /// Adds the element with no open-transaction check, so Level.Create and
        /// PropertySetElement.Create work outside a transaction, which Revit does not allow.
        /// </summary>
        public T Add<T>(T element) where T : Element
        {
            if (element == null) throw new ArgumentNullException(nameof(element));
            if (element.Document != null) throw new System.InvalidOperationException("The element already belongs to a document.");
            element.Id = new ElementId(nextId++);
            element.Document = this;
            elements[element.Id.Value] = element;
            Journal(() => Remove(element));
            return element;
        }

        private void Remove(Element element)
        {
            elements.Remove(element.Id.Value);
            element.Document = null;
        }

        public Element GetElement(ElementId id) => id == null ? throw new ArgumentNullException(nameof(id)) : elements.GetValueOrDefault(id.Value);
        public Element GetElement(string uniqueId) => elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);
        public Element GetElement(Reference reference) => reference == null ? throw new ArgumentNullException(nameof(reference)) : reference.ElementId != null ? GetElement(reference.ElementId) : reference.Element;

        public ICollection<ElementId> Delete(ElementId elementId) => Delete(new[] { elementId ?? throw new ArgumentNullException(nameof(elementId)) });
        /// <summary>
        /// Deletes only the listed elements and skips ids that have no element, whereas Revit also
        /// deletes dependent elements and returns their ids.
        /// </summary>
        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            if (elementIds == null) throw new ArgumentNullException(nameof(elementIds));
            CheckModifiable();
            var deleted = new List<ElementId>();
            foreach (var element in elementIds.Select(GetElement).Where(e => e != null).ToList())
            {
                var id = element.Id;
                Remove(element);
                Journal(() => { elements[id.Value] = element; element.Document = this; });
                deleted.Add(id);
            }
            return deleted;
        }

        /// <summary>
        /// Does nothing here, whereas Revit updates the model after changes.
        /// </summary>
        public void Regenerate() { }
        /// <summary>
        /// Every member from Close through get_PlanTopology throws instead of doing what Revit
        /// does.
        /// </summary>
        public bool Close(bool saveModified) => throw new NotSupportedException();
        public void SaveAs(string filepath) => throw new NotSupportedException();
        public void SaveAs(string filepath, SaveAsOptions options) => throw new NotSupportedException();
        public Family LoadFamily(Document targetDocument, IFamilyLoadOptions familyLoadOptions) => throw new NotSupportedException();
        public Document EditFamily(Family loadedFamily) => throw new NotSupportedException();
        public bool Import(string file, DWGImportOptions options, View pDBView, out ElementId elementId) => throw new NotSupportedException();
        public bool Export(string folder, string name, ViewSet views, DWFExportOptions options) => throw new NotSupportedException();
        public void SetDefaultFamilyTypeId(ElementId familyCategoryId, ElementId familyTypeId) => throw new NotSupportedException();
        public PlanTopology get_PlanTopology(Level level) => throw new NotSupportedException();
        public override string ToString() => Title;
        public void Dispose() { }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : SpatialElement
    {
        public Room() => BuiltInCategory = BuiltInCategory.OST_Rooms;
        public double Volume { get; set; }
        public double LimitOffset { get; set; }
        public Level UpperLimit { get; set; }
        public GeometryElement ClosedShell { get; set; }
    }

    public class RoomTag : Element
    {
        public Room Room { get; set; }
        public RoomTagType RoomTagType { get => GetTypeElement<RoomTagType>(); set => SetTypeElement(value); }
    }

    public class RoomTagType : FamilySymbol { }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : SpatialElement
    {
        public Space() => BuiltInCategory = BuiltInCategory.OST_MEPSpaces;
        public double Volume { get; set; }
        public Level UpperLimit { get; set; }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}
