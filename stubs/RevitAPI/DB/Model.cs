// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using System.Collections;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public class Category
    {
        private readonly HashSet<ElementId> hiddenInViews = new();
        internal Category(BuiltInCategory builtInCategory, string name) => (BuiltInCategory, Name, Id) = (builtInCategory, name, new ElementId(builtInCategory));
        public ElementId Id { get; }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get; }
        public Color LineColor { get; set; } = new Color(0, 0, 0);
        public Material Material { get; set; }
        public bool get_Visible(View view) => !hiddenInViews.Contains((view ?? throw new ArgumentNullException(nameof(view))).Id);
        public void set_Visible(View view, bool visible) { if (visible) hiddenInViews.Remove(view.Id); else hiddenInViews.Add(view.Id); }
        public static Category GetCategory(Document document, BuiltInCategory categoryId) => (document ?? throw new ArgumentNullException(nameof(document))).Settings.Categories[categoryId];
        public static Category GetCategory(Document document, ElementId categoryId) => GetCategory(document, (BuiltInCategory)categoryId.Value);
        public override string ToString() => Name;
    }

    public class Categories : IEnumerable<Category>
    {
        /// <summary>
        /// Only these thirteen categories exist in this stub, each with a fixed French name,
        /// whereas a Revit document holds many more categories, named in the session's language.
        /// </summary>
        private static readonly Dictionary<BuiltInCategory, string> Names = new()
        {
            [BuiltInCategory.OST_Ceilings] = "Plafonds", [BuiltInCategory.OST_Columns] = "Poteaux", [BuiltInCategory.OST_Doors] = "Portes",
            [BuiltInCategory.OST_Floors] = "Sols", [BuiltInCategory.OST_MEPSpaces] = "Espaces", [BuiltInCategory.OST_ProjectBasePoint] = "Point de base du projet",
            [BuiltInCategory.OST_Roofs] = "Toits", [BuiltInCategory.OST_RoomSeparationLines] = "Lignes de séparation de pièce", [BuiltInCategory.OST_Rooms] = "Pièces",
            [BuiltInCategory.OST_SharedBasePoint] = "Point de topographie", [BuiltInCategory.OST_StructuralColumns] = "Poteaux porteurs", [BuiltInCategory.OST_Walls] = "Murs",
            [BuiltInCategory.OST_Windows] = "Fenêtres",
        };
        private readonly Dictionary<BuiltInCategory, Category> categories = Names.ToDictionary(n => n.Key, n => new Category(n.Key, n.Value));
        internal Categories() { }
        public Category this[BuiltInCategory categoryId] => categories.GetValueOrDefault(categoryId);
        /// <summary>
        /// Always throws NotSupportedException here, whereas Revit creates and returns the new
        /// subcategory.
        /// </summary>
        public Category NewSubcategory(Category parentCategory, string name) => throw new NotSupportedException();
        public IEnumerator<Category> GetEnumerator() => categories.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CategorySet : IEnumerable<Category>
    {
        private readonly List<Category> categories = new();
        public int Size => categories.Count;
        public bool IsEmpty => categories.Count == 0;
        public bool Contains(Category item) => item != null && Contains(item.BuiltInCategory);
        internal bool Contains(BuiltInCategory category) => categories.Any(c => c.BuiltInCategory == category);
        public bool Insert(Category item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            if (Contains(item)) return false;
            categories.Add(item);
            return true;
        }
        public IEnumerator<Category> GetEnumerator() => categories.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Settings
    {
        internal Settings(Document document) => Document = document;
        internal Document Document { get; }
        public Categories Categories { get; } = new Categories();
    }

    public class ElementSet : IEnumerable<Element>
    {
        private readonly List<Element> elements = new();
        public int Size => elements.Count;
        public bool IsEmpty => elements.Count == 0;
        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ViewSet : IEnumerable<View>
    {
        private readonly List<View> views = new();
        public int Size => views.Count;
        public bool IsEmpty => views.Count == 0;
        public bool Insert(View view) { if (views.Contains(view)) return false; views.Add(view); return true; }
        public IEnumerator<View> GetEnumerator() => views.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum BuiltInCategory { INVALID = -1, OST_Ceilings = -2000038, OST_Columns = -2000100, OST_Doors = -2000023, OST_Floors = -2000032, OST_MEPSpaces = -2003600, OST_ProjectBasePoint = -2001271, OST_Roofs = -2000035, OST_RoomSeparationLines = -2000066, OST_Rooms = -2000160, OST_SharedBasePoint = -2001272, OST_StructuralColumns = -2001330, OST_Walls = -2000011, OST_Windows = -2000014 }
    public enum BuiltInParameter { INVALID = -1, CASEWORK_ANALYTIC_CONSTRUCTION_PARAM, CEILING_THICKNESS, DOOR_HEIGHT, DOOR_WIDTH, FLOOR_ATTR_DEFAULT_THICKNESS_PARAM, FLOOR_ATTR_THICKNESS_PARAM, INSTANCE_SILL_HEIGHT_PARAM, OPTION_SET_ID_PARAM, ROOF_ATTR_DEFAULT_THICKNESS_PARAM, ROOF_ATTR_THICKNESS_PARAM, ROOM_DEPARTMENT, ROOM_LOWER_OFFSET, ROOM_NAME, ROOM_NUMBER, ROOM_OCCUPANCY, ROOM_PHASE, ROOM_UPPER_LEVEL, ROOM_UPPER_OFFSET, STRUCTURAL_MATERIAL_PARAM, WALL_ATTR_ROOM_BOUNDING, WALL_BASE_CONSTRAINT, WALL_BASE_OFFSET, WALL_HEIGHT_TYPE, WALL_TOP_OFFSET, WALL_USER_HEIGHT_PARAM, WINDOW_HEIGHT }

    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    public class Transaction : IDisposable
    {
        private FailureHandlingOptions failureHandlingOptions = new FailureHandlingOptions();
        private TransactionStatus status = TransactionStatus.Uninitialized;
        internal readonly List<Action> Undo = new();

        public Transaction(Document document) : this(document, null) { }
        public Transaction(Document document, string name) => (Document, Name) = (document ?? throw new ArgumentNullException(nameof(document)), name);
        internal Document Document { get; }
        internal string Name { get; private set; }

        public TransactionStatus Start(string name) { Name = name; return Start(); }
        public TransactionStatus Start()
        {
            if (status != TransactionStatus.Uninitialized || Document.OpenTransaction != null || string.IsNullOrEmpty(Name)) return TransactionStatus.Error;
            Document.OpenTransaction = this;
            return status = TransactionStatus.Started;
        }

        /// <summary>
        /// Commit here only clears the undo list and releases the document; it never invokes the
        /// failures preprocessor set through the options, unlike Revit, which runs failure
        /// processing on commit.
        /// </summary>
        public TransactionStatus Commit() => End(TransactionStatus.Committed);

        public TransactionStatus RollBack()
        {
            if (status == TransactionStatus.Started) for (var i = Undo.Count - 1; i >= 0; i--) Undo[i]();
            return End(TransactionStatus.RolledBack);
        }

        private TransactionStatus End(TransactionStatus endStatus)
        {
            if (status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has not been started or has already ended.");
            Undo.Clear();
            Document.OpenTransaction = null;
            return status = endStatus;
        }

        public TransactionStatus GetStatus() => status;
        public bool HasStarted() => status != TransactionStatus.Uninitialized;
        public FailureHandlingOptions GetFailureHandlingOptions() => failureHandlingOptions;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) => failureHandlingOptions = options ?? throw new ArgumentNullException(nameof(options));
        public void Dispose() { if (status == TransactionStatus.Started) RollBack(); }
    }

    public class FailureHandlingOptions
    {
        internal FailureHandlingOptions() { }
        internal IFailuresPreprocessor FailuresPreprocessor { get; private set; }
        internal bool ClearAfterRollback { get; private set; }
        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) { FailuresPreprocessor = preprocessor; return this; }
        public FailureHandlingOptions SetClearAfterRollback(bool clearAfterRollback) { ClearAfterRollback = clearAfterRollback; return this; }
    }

    public interface IFailuresPreprocessor { }

    /// <summary>
    /// Revit throws when a collector with no filter applied is iterated; this stub yields every
    /// element of the document instead.
    /// </summary>
    public class FilteredElementCollector : IEnumerable<Element>, IDisposable
    {
        private readonly Document document;
        private readonly List<Func<Element, bool>> filters = new();

        public FilteredElementCollector(Document document) => this.document = document ?? throw new ArgumentNullException(nameof(document));
        /// <summary>
        /// Revit keeps the elements visible in the given view; this stub ignores visibility and
        /// keeps the elements owned by that view plus every view-independent element that is not a
        /// type.
        /// </summary>
        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            if (viewId == null) throw new ArgumentNullException(nameof(viewId));
            filters.Add(e => e.OwnerViewId == viewId || e.OwnerViewId == ElementId.InvalidElementId && e is not ElementType);
        }

        private FilteredElementCollector Where(Func<Element, bool> filter) { filters.Add(filter); return this; }
        public FilteredElementCollector OfClass(Type type) => Where((type ?? throw new ArgumentNullException(nameof(type))).IsInstanceOfType);
        public FilteredElementCollector OfCategory(BuiltInCategory category) => Where(e => e.BuiltInCategory == category);
        public FilteredElementCollector OfCategoryId(ElementId categoryId) => Where(e => e.BuiltInCategory != BuiltInCategory.INVALID && (long)e.BuiltInCategory == categoryId.Value);
        public FilteredElementCollector WhereElementIsElementType() => Where(e => e is ElementType);
        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => e is not ElementType);
        public FilteredElementCollector WhereElementIsViewIndependent() => Where(e => e.OwnerViewId == ElementId.InvalidElementId);
        public FilteredElementCollector WherePasses(ElementFilter filter) => Where((filter ?? throw new ArgumentNullException(nameof(filter))).PassesElement);

        public IList<Element> ToElements() => this.ToList();
        public ICollection<ElementId> ToElementIds() => this.Select(e => e.Id).ToList();
        public Element FirstElement() => this.FirstOrDefault();
        public ElementId FirstElementId() => FirstElement()?.Id ?? ElementId.InvalidElementId;
        public int GetElementCount() => this.Count();
        public IEnumerator<Element> GetEnumerator() => document.Elements.Where(e => filters.All(f => f(e))).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public abstract class ElementFilter : IDisposable
    {
        public bool PassesElement(Element element) => Passes(element ?? throw new ArgumentNullException(nameof(element)));
        private protected abstract bool Passes(Element element);
        public void Dispose() { }
    }

    public class ElementMulticategoryFilter : ElementFilter
    {
        private readonly HashSet<long> categories;
        public ElementMulticategoryFilter(ICollection<ElementId> categoryIds) => categories = categoryIds.Select(c => c.Value).ToHashSet();
        private protected override bool Passes(Element element) => element.BuiltInCategory != BuiltInCategory.INVALID && categories.Contains((long)element.BuiltInCategory);
    }

    public class LogicalOrFilter : ElementFilter
    {
        private readonly List<ElementFilter> filters;
        public LogicalOrFilter(ElementFilter filter1, ElementFilter filter2) => filters = new List<ElementFilter> { filter1, filter2 };
        private protected override bool Passes(Element element) => filters.Any(f => f.PassesElement(element));
    }

    public class SaveAsOptions { }
    public class CopyPasteOptions { }
    public class DWGImportOptions { }
    public class DWFExportOptions { }
    public class TextNoteOptions { }
    public interface IFamilyLoadOptions { }
    public enum ViewDuplicateOption { Duplicate, WithDetailing, AsDependent }
    public enum ViewFamily { Invalid, FloorPlan, CeilingPlan, AreaPlan, Section, ThreeDimensional, Sheet }

    public static class ElementTransformUtils
    {
        /// <summary>
        /// Both copy methods always throw NotSupportedException here, whereas Revit copies the
        /// elements and returns the ids of the new ones.
        /// </summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options) => throw new NotSupportedException();
        public static ICollection<ElementId> CopyElement(Document document, ElementId elementToCopy, XYZ translation) => throw new NotSupportedException();
    }

    public static class InstanceVoidCutUtils
    {
        /// <summary>
        /// Always false here whatever the element, whereas Revit reports whether the instance is a
        /// void that cuts other elements.
        /// </summary>
        public static bool IsVoidInstanceCuttingElement(Element element) => false;
    }

    public class Color
    {
        public Color(byte red, byte green, byte blue) => (Red, Green, Blue) = (red, green, blue);
        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }
    }

    public enum ThermalMaterialType { Undefined, Solid, Liquid, Gas }

    public class ThermalAsset
    {
        public ThermalAsset(string name, ThermalMaterialType thermalMaterialType) => (Name, ThermalMaterialType) = (name, thermalMaterialType);
        public string Name { get; set; }
        public ThermalMaterialType ThermalMaterialType { get; }
        public double ThermalConductivity { get; set; }
        public double SpecificHeat { get; set; }
        public double Density { get; set; }
    }

    public enum StructuralAssetClass { Undefined, Basic, Generic, Metal, Concrete, Wood, Liquid, Gas, Plastic }

    public class StructuralAsset
    {
        public StructuralAsset(string name, StructuralAssetClass structuralAssetClass) => (Name, StructuralAssetClass) = (name, structuralAssetClass);
        public string Name { get; set; }
        public StructuralAssetClass StructuralAssetClass { get; }
        public double Density { get; set; }
    }

    public enum GraphicsStyleType { Projection, Cut }

    public class LinkElementId
    {
        public LinkElementId(ElementId hostElementId) => (HostElementId, LinkInstanceId, LinkedElementId) = (hostElementId, ElementId.InvalidElementId, ElementId.InvalidElementId);
        public LinkElementId(ElementId linkInstanceId, ElementId linkedElementId) => (HostElementId, LinkInstanceId, LinkedElementId) = (ElementId.InvalidElementId, linkInstanceId, linkedElementId);
        public ElementId HostElementId { get; }
        public ElementId LinkInstanceId { get; }
        public ElementId LinkedElementId { get; }
    }

    public class PlanTopology
    {
        private PlanTopology() { }
        /// <summary>
        /// Circuits, like PlanCircuit.IsRoomLocated, always throws NotSupportedException in this
        /// stub, whereas Revit returns the plan's circuits and whether each one holds a room.
        /// </summary>
        public IEnumerable<PlanCircuit> Circuits => throw new NotSupportedException();
    }

    public class PlanCircuit
    {
        private PlanCircuit() { }
        public bool IsRoomLocated => throw new NotSupportedException();
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class RoomFilter : ElementFilter
    {
        private protected override bool Passes(Element element) => element is Room;
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class SpaceFilter : ElementFilter
    {
        private protected override bool Passes(Element element) => element is Space;
    }
}
