/*
 * Builds the view model behind a filter dialog: it gathers the model's rooms and spaces, and the
 * element types in use by doors, floors, roofs, walls and windows, into checkable lists. Room and
 * space rows come from a geometry-capable subset and are sorted by level and then by name. Each
 * distinct type used by an instance becomes one mapping row, going to the carpentry list or the
 * composition list by category. The commands act on these same collection instances. RoomIds and
 * ElementTypeIds are read back as the checked rows.
 */
namespace Brameria
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
    using Autodesk.Revit.DB.Mechanical;
    using Exceptions;
    using Wrappers.Revit;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;

    public class FiltersViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Not used by this class itself; it is handed to every MappingViewModel along with its
        /// library function.
        /// </summary>
        private readonly IntPtr mainWindowHandle;

        /// <summary>
        /// A null selection list means nothing was preselected, so every row starts checked. A
        /// non-null list, even an empty one, checks only the ids it contains. Either fill step can
        /// throw NullVariableException, which aborts the whole construction.
        /// </summary>
        public FiltersViewModel(IDocumentWrapper document, IList<ElementId> selectedSpatialElementIds, IList<ElementId> selectedElementTypeIds, IntPtr mainWindowHandle)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            this.mainWindowHandle = mainWindowHandle;

            this.FillSpatialElements(document, selectedSpatialElementIds);
            this.FillMappings(document, selectedElementTypeIds);

            this.SelectAllSpatialElementsCommand = new SelectAllCommand(this.SpatialElements);
            this.UnselectAllSpatialElementsCommand = new UnselectAllCommand(this.SpatialElements);

            this.SelectAllCarpentryItemsCommand = new SelectAllCommand(this.CarpentryMappings);
            this.UnselectAllCarpentryItemsCommand = new UnselectAllCommand(this.CarpentryMappings);

            this.SelectAllCompositionItemsCommand = new SelectAllCommand(this.CompositionMappings);
            this.UnselectAllCompositionItemsCommand = new UnselectAllCommand(this.CompositionMappings);
            // These three commands get the composition list plus a fixed label. "Axe du mur" is
            // also the value given to every new Mapping in CreateMappingViewModel.
            this.SelectAllInteriorItemsCommand = new SelectAllByTypeCommand(this.CompositionMappings, "Nu fini: Intérieur");
            this.SelectAllCenterItemsCommand = new SelectAllByTypeCommand(this.CompositionMappings, "Axe du mur");
            this.SelectAllExteriorItemsCommand = new SelectAllByTypeCommand(this.CompositionMappings, "Nu fini: Extérieur");
        }

        /// <summary>
        /// This is a deferred query, so each enumeration reflects the IsChecked values at that
        /// moment.
        /// </summary>
        public IEnumerable<ElementId> RoomIds => this.SpatialElements.Where(i => i.IsChecked).Select(i => i.SpatialElementId);

        public ICommand SelectAllSpatialElementsCommand { get; }

        public ICommand UnselectAllSpatialElementsCommand { get; }

        public ICommand SelectAllCarpentryItemsCommand { get; }

        public ICommand UnselectAllCarpentryItemsCommand { get; }

        public ICommand SelectAllCompositionItemsCommand { get; }

        public ICommand UnselectAllCompositionItemsCommand { get; }

        public ICommand SelectAllInteriorItemsCommand { get; }

        public ICommand SelectAllCenterItemsCommand { get; }

        public ICommand SelectAllExteriorItemsCommand { get; }

        /// <summary>
        /// The result is also deferred. Checked carpentry type ids come first, then checked
        /// composition ids, each in list order.
        /// </summary>
        public IEnumerable<ElementId> ElementTypeIds
        {
            get
            {
                var carpentryMappingIds = this.CarpentryMappings.Where(m => m.IsChecked).Select(i => i.Mapping.RevitId);
                var compositionMappingIds = this.CompositionMappings.Where(m => m.IsChecked).Select(i => i.Mapping.RevitId);

                return carpentryMappingIds.Concat(compositionMappingIds);
            }
        }

        public ObservableCollection<SpatialElementViewModel> SpatialElements { get; } = new ObservableCollection<SpatialElementViewModel>();

        public ObservableCollection<MappingViewModel> CarpentryMappings { get; } = new ObservableCollection<MappingViewModel>();

        public ObservableCollection<MappingViewModel> CompositionMappings { get; } = new ObservableCollection<MappingViewModel>();

        private void FillSpatialElements(IDocumentWrapper document, IList<ElementId> selectedSpatialElementIds)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            var calculator = document.NewSpatialElementGeometryCalculator();
            var spatialElements = new List<SpatialElementViewModel>();

            using (var collector = document.NewFilteredElementCollector())
            {
                // The OR filter admits both rooms and spaces, which are then handled alike through
                // ISpatialElementWrapper.
                collector.WherePasses(new LogicalOrFilter(new RoomFilter(), new SpaceFilter()));

                foreach (var element in collector)
                {
                    if (element == null)
                    {
                        continue;
                    }

                    var spatialElement = (ISpatialElementWrapper)element;

                    // Elements whose geometry cannot be calculated, for example unplaced or
                    // unenclosed ones, get no row at all.
                    if (!calculator.CanCalculateGeometry(spatialElement))
                    {
                        continue;
                    }

                    var roomNameParameter = spatialElement.get_Parameter(BuiltInParameter.ROOM_NAME);

                    // A missing name parameter is treated as fatal for the whole fill rather than
                    // as a skipped element.
                    if (roomNameParameter == null)
                    {
                        throw new NullVariableException(nameof(roomNameParameter));
                    }

                    // The parameter's string is used when it holds a value; otherwise the
                    // element's own Name is used.
                    var roomName = roomNameParameter.HasValue ? roomNameParameter.AsString() : spatialElement.Name;
                    // A level that cannot be resolved also throws, so one bad element stops every
                    // row from being built.
                    var level = (ILevelWrapper)document.GetElement(spatialElement.LevelId);

                    if (level == null)
                    {
                        throw new NullVariableException(nameof(level));
                    }

                    var model = new SpatialElementViewModel(level.Name, roomName, spatialElement.Number, spatialElement.Id)
                    {
                        IsChecked = selectedSpatialElementIds == null || selectedSpatialElementIds.Contains(spatialElement.Id)
                    };

                    spatialElements.Add(model);
                }
            }

            // Rows are ordered by level name and then by room name, ignoring case under the
            // current culture. For example, rows ("Niveau 1","b") and ("niveau 1","A") compare
            // equal on level, so "A" comes first.
            spatialElements.Sort((x, y) =>
            {
                var levelComparison = string.Compare(x.LevelName, y.LevelName, StringComparison.CurrentCultureIgnoreCase);

                if (levelComparison != 0)
                {
                    return levelComparison;
                }

                return string.Compare(x.SpatialElementName, y.SpatialElementName, StringComparison.CurrentCultureIgnoreCase);
            });

            // Rows are sorted in a plain list first and then added in order, so the observable
            // collection receives them already sorted.
            spatialElements.ForEach(r => this.SpatialElements.Add(r));
        }

        private void FillMappings(IDocumentWrapper document, IList<ElementId> selectedMappings)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            var carpentryMappings = new List<MappingViewModel>();
            var compositionMappings = new List<MappingViewModel>();
            // Many instances share one type, so this set of type ids makes each type produce
            // exactly one row. The id value is narrowed to int for the key.
            var addedElementTypeIds = new HashSet<int>();

            using var collector = document.NewFilteredElementCollector();

            // Only instances are collected, so a type appears only if at least one placed element
            // uses it.
            collector.WhereElementIsNotElementType();

            collector.WherePasses(
                new ElementMulticategoryFilter(new[]
                {
                    new ElementId(BuiltInCategory.OST_Doors),
                    new ElementId(BuiltInCategory.OST_Floors),
                    new ElementId(BuiltInCategory.OST_Roofs),
                    new ElementId(BuiltInCategory.OST_Walls),
                    new ElementId(BuiltInCategory.OST_Windows)
                }));

            foreach (var element in collector)
            {
                if (element == null)
                {
                    continue;
                }

                var elementType = (IElementTypeWrapper)document.GetElement(element.GetTypeId());

                // Instances whose type id does not resolve to an element are skipped.
                if (elementType != null && !addedElementTypeIds.Contains((int)elementType.Id.Value))
                {
                    addedElementTypeIds.Add((int)elementType.Id.Value);

                    var carpentryParameter = elementType.get_Parameter(SharedParameters.Carpentry);
                    var compositionParameter = elementType.get_Parameter(SharedParameters.Composition);

                    // The display name comes from the carpentry parameter when it is non-blank.
                    // Otherwise it comes from the composition parameter, and it becomes empty when
                    // that is also missing, so CreateMappingViewModel never receives null.
                    var pleiadesName = carpentryParameter?.AsString();

                    if (string.IsNullOrWhiteSpace(pleiadesName))
                    {
                        pleiadesName = compositionParameter?.AsString() ?? string.Empty;
                    }

                    // Doors, windows and curtain walls go to the carpentry list with the carpentry
                    // selector. All other types, such as floors, roofs and basic walls, go to the
                    // composition list.
                    if (IsCarpentry(elementType))
                    {
                        var carpentryModel = CreateMappingViewModel(elementType, pleiadesName, selectedMappings, (LibraryFunction)Library.SelectCarpentry, this.mainWindowHandle);
                        carpentryMappings.Add(carpentryModel);
                    }
                    else
                    {
                        var compositionModel = CreateMappingViewModel(elementType, pleiadesName, selectedMappings, (LibraryFunctionCompo)Library.SelectComposition, this.mainWindowHandle);
                        compositionMappings.Add(compositionModel);
                    }
                }
            }

            // Both lists are sorted before filling, the same way as spatial elements.
            carpentryMappings.Sort(MappingComparison);
            carpentryMappings.ForEach(m => this.CarpentryMappings.Add(m));

            compositionMappings.Sort(MappingComparison);
            compositionMappings.ForEach(m => this.CompositionMappings.Add(m));
        }

        /// <summary>
        /// Returns true only for the door and window categories and for wall types whose Kind is
        /// Curtain. A type with no category counts as composition.
        /// </summary>
        private static bool IsCarpentry(IElementTypeWrapper elementType)
        {
            if (elementType == null)
            {
                throw new ArgumentNullException(nameof(elementType));
            }

            var category = elementType.Category;

            if (category == null)
            {
                return false;
            }

            // The category's id value is cast straight to BuiltInCategory for comparison.
            var builtInCategory = (BuiltInCategory)category.Id.Value;

            if (builtInCategory == BuiltInCategory.OST_Doors)
            {
                return true;
            }

            if (builtInCategory == BuiltInCategory.OST_Windows)
            {
                return true;
            }

            if (builtInCategory == BuiltInCategory.OST_Walls)
            {
                // This needs the type to implement IWallTypeWrapper. A wall type that does not
                // implement it falls through to false.
                if (elementType is IWallTypeWrapper wall && wall.Kind == WallKind.Curtain)
                {
                    return true;
                }
            }

            return false;
        }

        private static MappingViewModel CreateMappingViewModel(IElementTypeWrapper elementType, string pleiadesName, IList<ElementId> selectedMappings, Delegate libraryFunction, IntPtr mainWindowHandle)
        {
            if (elementType == null)
            {
                throw new ArgumentNullException(nameof(elementType));
            }

            if (pleiadesName == null)
            {
                throw new ArgumentNullException(nameof(pleiadesName));
            }

            if (libraryFunction == null)
            {
                throw new ArgumentNullException(nameof(libraryFunction));
            }

            // The row's name has the form "Family : Type", for example "Basic Wall : Generic
            // 200mm".
            var revitName = elementType.FamilyName + " : " + elementType.Name;
            var layerNames = GetMaterialLayerNames(elementType);

            var wallJoinType = string.Empty;
            // The join value is the layer at index Count / 2. Three layers give index 1, the
            // middle one. Four layers give index 2, the upper of the two middle layers. With no
            // layers the value stays empty.
            if (layerNames.Count > 0)
            {
                var middleIndex = layerNames.Count / 2;
                wallJoinType = layerNames[middleIndex];
            }

            var mapping = new Mapping(revitName, elementType.Id, pleiadesName, "Axe du mur", wallJoinType);

            // The MappingViewModel also receives the full layer list, so its layer choices match
            // the names computed here.
            var model = new MappingViewModel(mapping, elementType.Category?.Name, libraryFunction, mainWindowHandle, layerNames)
            {
                IsChecked = selectedMappings == null || selectedMappings.Contains(elementType.Id)
            };
            return model;
        }

        /// <summary>
        /// Reads the wall's compound structure through late binding, producing one name per layer
        /// in order. A layer with no material is named from its one-based position, for example
        /// "Couche 2" for the second layer.
        /// </summary>
        private static List<string> GetMaterialLayerNames(IElementTypeWrapper elementType)
        {
            var layerNames = new List<string>();
            try
            {
                // Because this is dynamic, a type without a WallType member, or any other failure
                // while reading the layers, raises an exception that lands in the catch below.
                dynamic type = elementType;
                if (type.WallType != null)
                {
                    dynamic compoundStructure = type.WallType.GetCompoundStructure();
                    if (compoundStructure != null)
                    {
                        dynamic layers = compoundStructure.GetLayers();
                        for (int i = 0; i < layers.Count; i++)
                        {
                            dynamic layer = layers[i];
                            dynamic material = type.Document.GetElement(layer.MaterialId);

                            if (material != null)
                            {
                                layerNames.Add(material.Name);
                            }
                            else
                            {
                                layerNames.Add($"Couche {i + 1}");
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure adds these three default names, whose middle entry "Centre" then
                // becomes the join value.
                layerNames.AddRange(["Extérieur", "Centre", "Intérieur"]);
            }
            return layerNames;
        }

        /// <summary>
        /// Orders rows by Revit name and then by the name read from the shared parameters, ignoring
        /// case under the current culture.
        /// </summary>
        private int MappingComparison(MappingViewModel x, MappingViewModel y)
        {
            var revitNameComparison = string.Compare(x.RevitName, y.RevitName, StringComparison.CurrentCultureIgnoreCase);

            if (revitNameComparison != 0)
            {
                return revitNameComparison;
            }

            return string.Compare(x.PleiadesName, y.PleiadesName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
