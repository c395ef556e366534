/*
 * Builds a two-dimensional gbXML model of a Revit document, going through wrapper interfaces, and
 * fills the inherited GBXml object. Build runs the steps in a fixed order. It first creates the
 * campus and building, then adds phases and design option sets, then geometry (spaces and storeys,
 * wall segments with their door and window openings, room separators, floors and roofs), and
 * finally the document history. Element ids are made by GetId from a short prefix plus the Revit
 * element id, for example "ph-", "sp-", "seg-" and "bldg-stry-". Cross-references such as phase,
 * storey and design option refs line up because they are built from the same prefix and id.
 * Storeys are created lazily from the levels of whatever element needs them first. Openings whose
 * wall cutout cannot be computed are gathered in a public dictionary so that other code can work
 * out their dimensions later.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using System.Linq;
using Brameria.Exceptions;
using Brameria.Wrappers.Revit;
using Brameria.gbXML2d;
using PolyLoop = Brameria.gbXML.PolyLoop;
using WallLocationLineType = Brameria.gbXML.WallLocationLineType;

namespace Brameria
{
    /// <summary>
    /// Specialises the shared gbXML builder for the 2d schema, and keeps one piece of state beyond
    /// the base class: the openings still waiting for dimension calculation.
    /// </summary>
    internal sealed class GBXml2dBuilder : GBXmlBuilderBase<GBXml2d>
    {
        #region Fields and properties

        //The first element is the FamilyId, the second element is the name of one FamilyType and the third element is the list of openings of that FamilyType.
        //That way, we know we have to calculate the dimension associated with the Ids.
        public Dictionary<ElementId, Dictionary<string, List<Opening2d>>> OpeningsForWhichDimensionsHaveToBeCalculated { get; } =
            new Dictionary<ElementId, Dictionary<string, List<Opening2d>>>();

        #endregion

        #region Constructors & Destructor

        /// <summary>
        /// Only forwards to the base builder. The base class holds the document, the constructions
        /// XML path, the spatial element ids used for the MarkedForExport flag, and the element
        /// type ids.
        /// </summary>
        public GBXml2dBuilder
        (
            IDocumentWrapper document, 
            string constructionsXmlFullPath, 
            IEnumerable<ElementId> spatialElementIds,
            IEnumerable<ElementId> elementTypeIds
        ) : base(document, constructionsXmlFullPath, spatialElementIds, elementTypeIds)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the 2d gbXML with all phases, all storeys, all spaces, all segments and all occurences from the revit document.
        /// </summary>
        public void Build()
        {
            // Must run first: every later step reads or writes GBXml.Campus.Building, which is
            // only created here.
            SetCampusAndBuildingElement();
            // Phases and design options are added before any geometry. Their ids are rebuilt by
            // GetId inside SetElementProperties, and the "ph-" and "do-" values written there
            // match the objects created here.
            AddPhases();
            AddDesignOptionSets();
            // Adds spaces before segments, separators and surfaces so that most storeys already
            // exist when later steps look them up. AddRoomSeparators in particular only attaches
            // to storeys that already exist.
            AddGeometry();
            SetDocumentHistory();
        }

        /// <summary>
        /// Adds one gbXML phase per document phase. The id uses the "ph-" prefix, which spaces and
        /// other elements also use in their phase references.
        /// </summary>
        void AddPhases()
        {
            foreach (var phase in document.Phases)
            {
                var phase2d = new Shared.gbXML2d.Phase(GetId("ph-", phase.Id.Value), phase.Name);
                GBXml.Campus.Building.Phases.Add(phase2d);
            }
        }

        /// <summary>
        /// Collects every design option and groups the options under their design option set. A set
        /// is created once, on the first option that points to it, and later options with the same
        /// set id are added to it.
        /// </summary>
        void AddDesignOptionSets()
        {
            using (var collector = document.NewFilteredElementCollector())
            {
                collector.OfClass(typeof(Autodesk.Revit.DB.DesignOption));

                foreach (var el in collector)
                {
                    // A direct cast throws on a wrong type rather than returning null, so the null
                    // check below only catches a null collector item.
                    IDesignOptionWrapper designOptionWrapper = (IDesignOptionWrapper)el;

                    if (designOptionWrapper == null)
                    {
                        throw new NullVariableException("designOption");
                    }

                    //Get the DesignOptionSet of the DesignOption
                    IParameterWrapper parameterWrapper = designOptionWrapper.get_Parameter(BuiltInParameter.OPTION_SET_ID_PARAM);
                    // The option's OPTION_SET_ID_PARAM holds the element id of its owning set, and
                    // that id is resolved here to read the set's id and name.
                    IElementWrapper designOptionSetWrapper = document.GetElement(parameterWrapper.AsElementId());
                    var designOptionSetId = GetId("dos-", designOptionSetWrapper.Id.Value);

                    // Looks for a set already added by an earlier option. For example, two options
                    // in the same set produce one set holding two DesignOption entries.
                    gbXML2d.DesignOptionSet designOptionSet = GBXml.Campus.Building.DesignOptionSets.FirstOrDefault(dos => dos.Id == designOptionSetId);

                    if (designOptionSet == null)
                    {
                        designOptionSet = new gbXML2d.DesignOptionSet(designOptionSetId)
                        {
                            Name = designOptionSetWrapper.Name
                        };
                        GBXml.Campus.Building.DesignOptionSets.Add(designOptionSet);
                    }

                    // The "do-" id built here is the same value SetElementProperties writes as
                    // DesignOptionId on elements that belong to this option.
                    var designOption = new gbXML2d.DesignOption(GetId("do-", designOptionWrapper.Id.Value))
                    {
                        Name = designOptionWrapper.Name,
                        IsPrimary = designOptionWrapper.IsPrimary
                    };

                    // Options are added in the order the collector yields them. The primary flag
                    // is copied as is.
                    designOptionSet.DesignOptions.Add(designOption);
                }
            }
        }

        /// <summary>
        /// Creates and registers a storey for a level without checking for an existing one. Callers
        /// check GetBuildingStoreyByLevelId first, so each level normally yields a single storey.
        /// </summary>
        BuildingStorey2d AddBuildingStorey(ILevelWrapper level)
        {
            if (level == null)
            {
                throw new ArgumentNullException(nameof(level));
            }
            // The storey id comes from the level id, so GetBuildingStoreyByLevelId and
            // GetConstraintId can rebuild it from a level id alone. The elevation is converted to
            // meters by GBXmlUtils.ToMeters.
            var building2dStorey = new BuildingStorey2d(GetId("bldg-stry-", level.Id.Value))
            {
                CADObjectId = level.Id.Value.ToString(),
                Name = level.Name,
                Level = GBXmlUtils.ToMeters(level.ProjectElevation)
            };
            // Registering the storey right away makes it visible to later lookups in the same run.
            GBXml.Campus.Building.BuildingStoreys.Add(building2dStorey);

            return building2dStorey;
        }

        /// <summary>
        /// Runs the geometry steps in order. Spaces create most storeys, then walls become segments
        /// with their openings, then room separators, then floors and roofs.
        /// </summary>
        void AddGeometry()
        {

            // Returns the levels for which AddSpatialElements had to create a storey. AddSegments
            // only checks this value for null.
            IEnumerable<ILevelWrapper> levels = AddSpatialElements();
            AddSegments(levels);
            AddRoomSeparators();
            // Floors and roofs share one generic routine. The type arguments choose the Revit
            // class to collect, the gbXML surface to build and the wrapper used to read top faces,
            // and the prefix sets the id.
            AddSurfaces<Autodesk.Revit.DB.Floor, gbXML2d.Floor, IFloorWrapper>("fl-");
            AddSurfaces<RoofBase, gbXML2d.Roof, IRoofBaseWrapper>("rf-");
        }

        /// <summary>
        /// Turns every element of the Revit host class into a gbXML surface. It sets the id and
        /// construction reference, copies the shared element properties, and adds one polyloop per
        /// edge loop of each top face. Floors are then attached to the storey of their level,
        /// creating it if needed. Roofs are attached to the building. Any other surface type is
        /// built but not attached anywhere.
        /// </summary>
        void AddSurfaces<THostObject, TSurface, THostObjectWrapper> (string prefix) where THostObject : HostObject where TSurface : gbXML.SurfaceBase, new() where THostObjectWrapper : IHostObjectWrapper
        {
            // The prefix becomes part of every surface id, so a blank prefix is rejected before
            // any element is processed.
            if (string.IsNullOrWhiteSpace(prefix))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(prefix));
            }

            using (var collector = document.NewFilteredElementCollector())
            {
                collector.OfClass(typeof(THostObject));
                //I go through all floors to define their own surface properties and geometry
                foreach (var element in collector)
                {
                    if (element != null)
                    {
                        // For example, floor element 1234 with prefix "fl-" gets GetId("fl-",
                        // 1234).
                        var surfaceGbxmlId = GetId(prefix, element.Id.Value);
                        // The construction reference is resolved, or added, by the base class
                        // through GetOrAddConstructionId before the surface is filled in.
                        TSurface surface = new TSurface()
                        {
                            Id = surfaceGbxmlId,
                            ConstructionIdRef = GetOrAddConstructionId(element)
                        };
                        SetElementProperties(element, surface);

                        // A direct cast, so the collected element must implement the wrapper
                        // interface named by THostObjectWrapper.
                        THostObjectWrapper hostObject = (THostObjectWrapper)element;
                        IList<IReferenceWrapper> topFaceReferences = hostObject.GetTopFaces();
                        //I go through all the top faces of these floors to calculate all their face polyloop,
                        //all inner curveloop corresponding to openings
                        //and the associated in-place elements (skylights, curtain walls...)
                        foreach (IReferenceWrapper topFaceReference in topFaceReferences)
                        {
                            // A reference that does not resolve to a face gives null and is
                            // skipped.
                            IFaceWrapper topFace = (IFaceWrapper)hostObject.GetGeometryObjectFromReference(topFaceReference);
                            if (topFace != null)
                            {
                                // One top face can give several loops: the outer boundary and
                                // inner loops such as holes for openings. All of them go into the
                                // same PlanarGeometry in the order they are returned.
                                IEnumerable<CurveLoop> faceCurveLoops = topFace.GetEdgesAsCurveLoops();
                                foreach (CurveLoop faceCurveLoop in faceCurveLoops)
                                {
                                    // Wraps each Revit curve so that ComputePolyLoop can
                                    // tessellate it through the wrapper interface.
                                    IEnumerable<ICurveWrapper> curves = faceCurveLoop.Select(c => (ICurveWrapper)c.CreateWrapper());
                                    PolyLoop faceOrOpeningPolyLoop = ComputePolyLoop(curves);
                                    surface.PlanarGeometry.PolyLoops.Add(faceOrOpeningPolyLoop);
                                }
                            }
                        }

                        // Type pattern on the concrete surface decides where the surface is
                        // attached. Only Floor and Roof are handled.
                        switch (surface)
                        {
                            case gbXML2d.Floor floorSurface:
                                {
                                    // A floor whose level had no space is still attached, because
                                    // the storey is created from the floor's own level here.
                                    var building2dStorey = GetBuildingStoreyByLevelId(hostObject.LevelId);
                                    if (building2dStorey == null)
                                    {
                                        var levelWrapper = (ILevelWrapper)document.GetElement(hostObject.LevelId);
                                        if (levelWrapper == null)
                                        {
                                            throw new NullVariableException("level");
                                        }

                                        building2dStorey = AddBuildingStorey(levelWrapper);
                                    }
                                    // The floor is attached only after its polyloops are filled,
                                    // so the storey receives a complete surface.
                                    building2dStorey.Floors.Add(floorSurface);
                                    break;
                                }
                            case gbXML2d.Roof roofSurface:
                                // Roofs are not tied to a storey. They go into the building-wide
                                // Roofs list.
                                GBXml.Campus.Building.Roofs.Add(roofSurface);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the campus and its single building with fixed element ids. It copies the site
        /// place name as street address and the location from GetLocation, and sets the building
        /// type only when energy data settings exist.
        /// </summary>
        void SetCampusAndBuildingElement()
        {
            ISiteLocationWrapper siteLocation = document.ActiveProjectLocation.GetSiteLocation();
            // Replaces any campus already present, so calling this after other steps would drop
            // everything they had attached.
            GBXml.Campus = new Campus2d(GetId("cmps-", ELEMENT_ID_CAMPUS))
            {
                Building = new Building2d(GetId("bldg-", ELEMENT_ID_BUILDING))
                {
                    StreetAddress = siteLocation.PlaceName
                },
                Location = GetLocation()
            };
            // The building type is optional: a document without energy data settings leaves
            // BuildingType at its default.
            IEnergyDataSettingsWrapper energyDataSettings = document.GetEnergyDataSettings();
            if (energyDataSettings != null)
            {
                GBXml.Campus.Building.BuildingType = energyDataSettings.BuildingType;
            }
        }

        /// <summary>
        /// Converts every room and space whose geometry the calculator can compute into a Space2d
        /// under its level's storey. It creates storeys for levels that have none yet and returns
        /// those newly seen levels.
        /// </summary>
        IEnumerable<ILevelWrapper> AddSpatialElements()
        {
            // A set, so a level met through many rooms is listed once, provided the wrapper
            // instances compare equal.
            HashSet<ILevelWrapper> levels = new HashSet<ILevelWrapper>();
            //I fill the gbXml with the spatial elements of the revit document
            using (var collector = document.NewFilteredElementCollector())
            {
                // Rooms and spaces are both collected in a single pass by OR-ing the two spatial
                // filters.
                collector.WherePasses(new LogicalOrFilter(new RoomFilter(), new SpaceFilter()));

                ISpatialElementGeometryCalculatorWrapper calculator = document.NewSpatialElementGeometryCalculator();
                // Boundaries are taken at the finish face, and free boundary faces are kept so the
                // calculator can report them.
                var options = new SpatialElementBoundaryOptions { SpatialElementBoundaryLocation = SpatialElementBoundaryLocation.Finish, StoreFreeBoundaryFaces = true };

                foreach (ISpatialElementWrapper spatialElement in collector)
                {
                    // Elements the calculator cannot handle, such as unplaced or unbounded ones,
                    // are skipped entirely and get no Space2d.
                    if (spatialElement != null && calculator.CanCalculateGeometry(spatialElement))
                    {
                        var building2dStorey = GetBuildingStoreyByLevelId(spatialElement.LevelId);
                        if (building2dStorey == null)
                        {
                            var level = (ILevelWrapper)document.GetElement(spatialElement.LevelId);
                            // The level goes into the returned set before the null check below, so
                            // the set is filled in the order that new levels are met.
                            levels.Add(level);
                            if (level == null)
                            {
                                throw new NullVariableException("level");
                            }

                            building2dStorey = AddBuildingStorey(level);
                        }

                        var gbXmlSpace = new Space2d(GetId("sp-", spatialElement.Id.Value));

                        //Get all name properties
                        gbXmlSpace.Name = spatialElement.get_Parameter(BuiltInParameter.ROOM_NAME)?.AsString();
                        // The number is read here but only assigned further down, after the
                        // offsets and area have been set.
                        var number = spatialElement.get_Parameter(BuiltInParameter.ROOM_NUMBER)?.AsString();

                        //Get all offsets
                        IParameterWrapper lowerOffsetParameter = spatialElement.get_Parameter(BuiltInParameter.ROOM_LOWER_OFFSET);
                        // Lower and upper offsets are required. A room or space without either
                        // parameter stops the whole build with an exception.
                        if (lowerOffsetParameter == null) throw new NullVariableException("lowerOffsetParameter");
                        IParameterWrapper upperOffsetParameter = spatialElement.get_Parameter(BuiltInParameter.ROOM_UPPER_OFFSET);
                        if (upperOffsetParameter == null) throw new NullVariableException("upperOffsetParameter");

                        gbXmlSpace.CADObjectId = spatialElement.Id.Value.ToString();
                        // Area and offsets are converted from Revit internal units by GBXmlUtils
                        // before they are stored.
                        gbXmlSpace.Area = GBXmlUtils.ToSquareMeters(spatialElement.Area);
                        gbXmlSpace.LowerOffset = GBXmlUtils.ToMeters(lowerOffsetParameter.AsDouble());
                        gbXmlSpace.UpperOffset = GBXmlUtils.ToMeters(upperOffsetParameter.AsDouble());

                        //Additional parameters
                        gbXmlSpace.Occupancy = spatialElement.get_Parameter(BuiltInParameter.ROOM_OCCUPANCY)?.AsString();
                        gbXmlSpace.Department = spatialElement.get_Parameter(BuiltInParameter.ROOM_DEPARTMENT)?.AsString();

                        gbXmlSpace.Number = number;
                        // Flags only the spatial elements whose ids were passed to the
                        // constructor. Every other one is still written, but not marked.
                        gbXmlSpace.MarkedForExport = spatialElementIds.Contains(spatialElement.Id);

                        IParameterWrapper createdPhaseParameter = spatialElement.get_Parameter(BuiltInParameter.ROOM_PHASE);
                        // A phase id is written only for a real phase. InvalidElementId leaves
                        // PhaseId unset.
                        if (createdPhaseParameter != null && createdPhaseParameter.AsElementId() != ElementId.InvalidElementId)
                        {
                            gbXmlSpace.PhaseId = GetId("ph-", createdPhaseParameter.AsElementId().Value);
                        }

                        // Rooms and spaces expose Volume on different wrappers. Any other spatial
                        // element keeps the Volume value already on the space.
                        gbXmlSpace.Volume = (spatialElement is IRoomWrapper room ? GBXmlUtils.ToCubicMeters(room.Volume) : (spatialElement is ISpaceWrapper space ? GBXmlUtils.ToCubicMeters(space.Volume) : gbXmlSpace.Volume));

                        //Check if the room has an upperlevel
                        IParameterWrapper upperLevelParameter = spatialElement.get_Parameter(BuiltInParameter.ROOM_UPPER_LEVEL);
                        // The upper level parameter itself is required even when it points to no
                        // level. Only a missing parameter throws.
                        if (upperLevelParameter == null)
                        {
                            throw new NullVariableException("upperLevelParameter");
                        }

                        var upperLevelId = upperLevelParameter.AsElementId();
                        var upperLevelWrapper = (ILevelWrapper)document.GetElement(upperLevelId);
                        // A null result, for example when no upper level is set, leaves
                        // UpperLevelIdRef empty.
                        if (upperLevelWrapper != null)
                        {
                            string upperLevelBuildingStoreyId = GetId("bldg-stry-", upperLevelWrapper.Id.Value);
                            // The reference is set only if the upper level's storey already exists
                            // at this point. So the result depends on whether some earlier room or
                            // space has already created that storey.
                            if (GBXml.Campus.Building.BuildingStoreys.Any(bs => bs.Id == upperLevelBuildingStoreyId))
                            {
                                //The Room has an upperlevel and we want to export it
                                gbXmlSpace.UpperLevelIdRef = upperLevelBuildingStoreyId;
                            }
                        }

                        //Get all polyloops of every boundary segment of the space
                        var exteriorBoundarySegments = spatialElement.GetBoundarySegments(options);
                        // Each list of boundary segments is one closed loop, either the outer
                        // boundary or an inner one, and becomes one polyloop of the space.
                        foreach (IList<IBoundarySegmentWrapper> exteriorBoundarySegment in exteriorBoundarySegments)
                        {
                            var boundaries = exteriorBoundarySegment.Select(s => s.GetCurve());
                            PolyLoop polyLoop = ComputePolyLoop(boundaries);

                            gbXmlSpace.PlanarGeometry.PolyLoops.Add(polyLoop);
                        }

                        // The space is attached only after geometry and properties are complete.
                        building2dStorey.Spaces.Add(gbXmlSpace);
                    }
                }
            }

            return levels;
        }

        /// <summary>
        /// Turns a chain of curves into one polyloop. Each curve is tessellated and every vertex
        /// except its last is kept, because in a closed chain a curve's last vertex is the next
        /// curve's first. For example, a square made of four lines keeps one corner per line,
        /// giving four points without repeats. A curve that tessellates to a single vertex adds
        /// nothing.
        /// </summary>
        static PolyLoop ComputePolyLoop(IEnumerable<ICurveWrapper> curves)
        {
            if (curves == null)
            {
                throw new ArgumentNullException(nameof(curves));
            }

            var polyLoop = new PolyLoop();
            foreach (ICurveWrapper segment in curves)
            {
                var vertices = segment.Tessellate();
                // The bound Count - 1 is what drops the final vertex of each curve.
                for (var i = 0; i < vertices.Count - 1; i++)
                {
                    polyLoop.CartesianPoints.Add(vertices[i].ToCartesianPoint3d());
                }
            }

            return polyLoop;
        }
        
        /// <summary>
        /// Exports model lines drawn with the room separation line style as two-point room
        /// separators. A separator is added only when its level already has a storey, so lines on
        /// other levels are skipped.
        /// </summary>
        void AddRoomSeparators()
        {
            using (var collector = document.NewFilteredElementCollector())
            {
                collector.OfClass(typeof(CurveElement));
                foreach (var element in collector)
                {
                    // The collector returns every curve element type. The "as" test keeps only the
                    // ones that wrap as model lines.
                    IModelLineWrapper modelline = element as IModelLineWrapper;
                    if (modelline != null)
                    {
                        var building2dStorey = GetBuildingStoreyByLevelId(modelline.LevelId);
                        if (building2dStorey != null)
                        {
                            //See if the GraphicsStyle is a RoomSeparator
                            IGraphicsStyleWrapper gs = (IGraphicsStyleWrapper)modelline.LineStyle;

                            // Compares the category id of the line style with the room separation
                            // category to tell room separators apart from ordinary model lines.
                            if (gs.GraphicsStyleCategory.Id.Value == (long)BuiltInCategory.OST_RoomSeparationLines)
                            {
                                // The "rs-" id comes from the line's own element id, so each
                                // separator line gives one separator.
                                RoomSeparator roomSeparator = new RoomSeparator(GetId("rs-", modelline.Id.Value));
                                SetElementProperties(modelline, roomSeparator);
                                // Overrides the CADObjectId set by SetElementProperties with the
                                // text "style name: element name [id]".
                                roomSeparator.CADObjectId = $"{gs.Name}: {element.Name} [{element.Id.Value}]";

                                ICurveWrapper curve = modelline.GeometryCurve;
                                // Only the two endpoints are stored, as 2d points, so a curved
                                // separator is exported as its chord.
                                roomSeparator.CartesianPoints.Add(curve.GetEndPoint(0).ToCartesianPoint2d());
                                roomSeparator.CartesianPoints.Add(curve.GetEndPoint(1).ToCartesianPoint2d());

                                building2dStorey.RoomSeparators.Add(roomSeparator);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exports every wall that has a model bounding box as one or more segments. The levels
        /// argument is only checked for null.
        /// </summary>
        void AddSegments(IEnumerable<ILevelWrapper> levels)
        {
            if (levels == null)
            {
                throw new ArgumentNullException(nameof(levels));
            }

            using (var collector = document.NewFilteredElementCollector())
            {
                collector.OfClass(typeof(Wall));
                //I add the walls of the revit document
                foreach (IWallWrapper wall in collector)
                {
                    // get_BoundingBox(null) asks for the model-space box. Walls without one, such
                    // as walls with no geometry, are skipped.
                    if (wall?.get_BoundingBox(null) != null)
                    {
                        AddSegment3dToBuilding(wall);
                    }
                }
            }
        }

        /// <summary>
        /// Works out which face line to export for a wall, based on shared parameters on its wall
        /// type. It then builds straight segments along that line: one for a straight wall, or one
        /// per tessellation chord for a curved wall. Each segment is shifted by GetWallFacePoints.
        /// </summary>
        void AddSegment3dToBuilding(IWallWrapper wall)
        {
            if (wall == null)
            {
                throw new ArgumentNullException(nameof(wall));
            }

            // Walls are expected to have a curve location. A null location stops the build.
            ILocationCurveWrapper locationCurve = (ILocationCurveWrapper)wall.Location;
            if (locationCurve == null)
            {
                throw new NullVariableException("locationCurve");
            }

            // On récupère l'épaisseur
            double thickness = wall.Width;

            // Paramétriser des offset explicitement lorsque bool intérieur/extérieur ou valeur custom.
            var compositionParameter = wall.WallType.get_Parameter(SharedParameters.Composition);
            // An empty string stands for a missing composition parameter. It is later compared
            // with "Aucun" to decide whether the explicit offset applies.
            string compositionParameterValue = "";
            if (compositionParameter != null)
            {
                compositionParameterValue = compositionParameter.AsString();
            }

            // Par défaut, l’axe de création passe par le centre de la paroi. Pour les exports vers des moteurs de simulation,
            // il est parfois préférable d’importer le centre de la face intérieure ou de la face extérieure.
            WallLocationLineType faceType = WallLocationLineType.Center;

            // Index de la couche structurelle (optionnel, pour le mode Layer)
            int layerIndex = -1;
            double wallOffset = 0;
            bool hasOffset = false;

            // On récupère le nu fini paramétré à la main
            compositionParameter = wall.WallType.get_Parameter(SharedParameters.WallLocation);
            // The same local variable is reused to read the WallLocation parameter. A missing
            // parameter leaves an empty string, which maps to Center.
            string wallLocationParameterValue = "";
            if (compositionParameter != null)
            {
                wallLocationParameterValue = compositionParameter.AsString();
            }
            
            // The exact parameter text picks the face: the two finish-face texts give Interior and
            // Exterior, "Layer" gives Layer, and any other text, including empty, gives Center.
            switch (wallLocationParameterValue)
            {
                case "Nu fini: Intérieur":
                    faceType = WallLocationLineType.Interior;
                    break;
                case "Nu fini: Extérieur":
                    faceType = WallLocationLineType.Exterior;
                    break;
                case "Layer":
                    faceType = WallLocationLineType.Layer;
                    break;
                default:
                    faceType = WallLocationLineType.Center;
                    break;
            }

            // Si mode Layer, récupérer l'index de la couche
            if (faceType == WallLocationLineType.Layer)
            {
                // A missing LayerIndex parameter gives -1. In that case GetWallFacePoints does not
                // take the layer branch.
                layerIndex = wall.WallType.get_Parameter(SharedParameters.LayerIndex)?.AsInteger() ?? -1;
            }

            // Offset paramétré : priorité sur la position
            var wallOffsetParameter = wall.WallType.get_Parameter(SharedParameters.WallOffset);
            // The explicit offset applies only when the composition value is non-blank, is not
            // "Aucun", and the WallOffset parameter exists. In the non-Center modes it then takes
            // priority over the half-thickness shift.
            if (!string.IsNullOrWhiteSpace(compositionParameterValue) && compositionParameterValue != "Aucun" && wallOffsetParameter != null)
            {
                wallOffset = wallOffsetParameter.AsDouble();
                hasOffset = true;
            }

            // On crée un segment à partir d'une Line,
            // les autres courbes sont tessellées en segments droits
            if (locationCurve.Curve is ILineWrapper line)
            {
                //I draw the segment3d on the elevation profil with an offset defined by the faceType
                (XYZ startPoint, XYZ endPoint) = GetLinearWallEndPoints(wall, line);

                // The tuple parts are checked one by one, so the exception names the missing
                // endpoint.
                if (startPoint == null)
                {
                    throw new NullVariableException("startPoint");
                }
                if (endPoint == null)
                {
                    throw new NullVariableException("endPoint");
                }

                // The same perpendicular shift is applied to both ends, so the segment stays
                // parallel to the wall line.
                var (adjustedStart, adjustedEnd) = GetWallFacePoints(startPoint, endPoint, thickness, faceType, wall, layerIndex, wallOffset, hasOffset);

                AddSegment3dToBuilding(adjustedStart, adjustedEnd, wall);
            }
            else
            {
                //I tesselate the curve of the location curve (essential for a non linear wall)
                IList<XYZ> vertices = locationCurve.Curve.Tessellate();

                // Each pair of consecutive tessellation vertices becomes its own straight segment.
                // For example, five vertices give four segments.
                for (int i = 0; i < vertices.Count - 1; i++)
                {
                    XYZ currentPoint = vertices[i];
                    XYZ nextPoint = vertices[i + 1];

                    var (adjustedStart, adjustedEnd) = GetWallFacePoints(currentPoint, nextPoint, thickness, faceType, wall, layerIndex, wallOffset, hasOffset);

                    AddSegment3dToBuilding(adjustedStart, adjustedEnd, wall);
                }
            }
        }


        /// <summary>
        /// Creates the segment record for one straight piece of a wall, stores its two 3d points,
        /// and attaches every hosted door and window as an opening. The segment is then added to
        /// the building. If CreateSegmentFromWall returns null, nothing is added.
        /// </summary>
        void AddSegment3dToBuilding(XYZ startPoint, XYZ endPoint, IWallWrapper wall)
        {
            if (startPoint == null)
            {
                throw new ArgumentNullException(nameof(startPoint));
            }
            if (endPoint == null)
            {
                throw new ArgumentNullException(nameof(endPoint));
            }
            if (wall == null)
            {
                throw new ArgumentNullException(nameof(wall));
            }

            var segment = CreateSegmentFromWall(wall);
            if (segment != null)
            {
                // Le point de départ est le point de départ exact de l’axe du mur
                segment.CartesianPoints.Add(startPoint.ToCartesianPoint3d());

                // Le point de fin est le point de fin exact de l’axe du mur
                segment.CartesianPoints.Add(endPoint.ToCartesianPoint3d());

                // The vector from start to end is used by CreateOpening to express each opening's
                // position as a fraction of the segment length.
                XYZ segmentVector = endPoint - startPoint;
                // FindWallInserts is lazy, so its checks and exceptions run during this loop.
                foreach (IFamilyInstanceWrapper familyInstance in FindWallInserts(wall))
                {
                    AddOpeningToBuilding(segment, segmentVector, familyInstance, startPoint);
                }

                GBXml.Campus.Building.Segments.Add(segment);
            }
        }

        /// <summary>
        /// Retourne les points d'une face de mur dans la direction de construction.
        /// Si faceType est Center, retourne les points inchangés.
        /// </summary>
        (XYZ adjustedStart, XYZ adjustedEnd) GetWallFacePoints(
            XYZ centerStart,
            XYZ centerEnd,
            double thickness,
            WallLocationLineType faceType,
            IWallWrapper wall,
            int layerIndex = -1,
            double wallOffset = -1,
            bool hasOffset = false)
        {
            // Mode centre : pas de translation
            if (faceType == WallLocationLineType.Center)
            {
                // Center returns the line points unchanged, whatever the thickness, layer or
                // offset values are.
                return (centerStart, centerEnd);
            }

            // Calculer la direction perpendiculaire à l'axe du mur (dans le plan horizontal)
            XYZ perpendicular = wall.Orientation.Normalize();

            // Déterminer le décalage selon le type de face
            double offset;
            // The perpendicular is the wall's Orientation, so positive offsets move toward the
            // side Orientation points to.
            XYZ offsetVector;

            // Mode Layer : utiliser l'index de couche ou offset de paramètre
            if (faceType == WallLocationLineType.Layer && layerIndex >= 0)
            {
                // Si offset paramétré fourni, l'utiliser, sinon calculer depuis compound structure
                offset = hasOffset ? wallOffset : GetLayerOffset(wall, layerIndex, thickness);
                // In Layer mode the explicit parameter offset wins. Otherwise the offset comes
                // from the compound structure.
                offsetVector = perpendicular * offset;
            }
            // Mode offset paramétré : bidirectionnel depuis centre
            else if (hasOffset)
            {
                // wallOffset > 0 = dans le sens de Orientation
                // wallOffset < 0 = dans le sens opposé
                offset = wallOffset; // Peut être négatif pour direction inverse
                // Worked example: wallOffset -0.1 moves both points 0.1 against Orientation.
                offsetVector = perpendicular * offset;
            }
            else // Mode intérieur/extérieur simple
            {
                // Décaler de la moitié de l'épaisseur dans la direction appropriée
                offset = thickness / 2.0;
                // With no explicit offset, the shift is half the thickness. For example, a wall
                // 0.3 thick moves 0.15 against Orientation for Interior. Any other face type
                // reaching this branch, including Layer with no valid index, moves 0.15 along
                // Orientation.
                if (faceType == WallLocationLineType.Interior)
                {
                    // Sens intérieur = direction opposée au Orientation
                    offsetVector = perpendicular * -offset;
                }
                else // Exterior
                {
                    // Sens extérieur = direction du Orientation
                    offsetVector = perpendicular * offset;
                }
            }

            // Appliquer le décalage aux points
            XYZ adjustedStart = centerStart + offsetVector;
            // Adding the same vector to both points keeps the segment's length and direction.
            XYZ adjustedEnd = centerEnd + offsetVector;

            return (adjustedStart, adjustedEnd);
        }

        /// <summary>
        /// Calcule l'offset d'une couche structurelle par rapport au centre du mur.
        /// </summary>
        double GetLayerOffset(IWallWrapper wall, int layerIndex, double totalThickness)
        {
            // Every failure inside, including the checks below, is rethrown as an
            // ArgumentException whose message starts with "Unable to calculate layer offset" and
            // which carries the original exception as inner.
            try
            {
                // Vérifier que le type de mur existe
                if (wall.WallType == null)
                {
                    throw new ArgumentException("WallType not available");
                }

                // Récupérer la structure composite du type de mur
                ICompoundStructureWrapper compoundStructure = wall.WallType.GetCompoundStructure();
                if (compoundStructure == null)
                {
                    throw new ArgumentException("CompoundStructure not available");
                }

                // The layers are indexed from the first face of the structure, and layerIndex must
                // be below their count.
                var layers = compoundStructure.GetLayers();
                if (layerIndex >= layers.Count)
                {
                    throw new ArgumentOutOfRangeException($"Layer index {layerIndex} is out of range. Wall has {layers.Count} layers.");
                }

                // Calculer l'offset vers le debut de la couche
                double accumulatedThickness = 0;
                // Adds up the widths of all layers before the requested one. Index 0 adds nothing.
                for (int i = 0; i < layerIndex; i++)
                {
                    var layer = layers[i];
                    accumulatedThickness += layer.Width;
                }
                
                // Offset vers le début de la couche, par rapport au centre du mur
                // Le centre du mur est à totalThickness/2 de sa première face
                double offsetToLayerStart = (totalThickness / 2.0) - accumulatedThickness;
                // Worked example: total 0.3 with layers 0.02, 0.2 and 0.08 gives 0.15 for index 0
                // and 0.15 - 0.02 = 0.13 for index 1.
                return offsetToLayerStart;
            }
            catch (Exception ex)
            {
                // Si erreur, lever une exception
                throw new ArgumentException("Unable to calculate layer offset: " + ex.Message, ex);
            }
        }


        /// <summary>
        /// Validates its arguments, then builds one opening for the family instance relative to the
        /// segment and appends it to the segment's openings.
        /// </summary>
        void AddOpeningToBuilding(gbXML2d.Segment segment, XYZ segmentVector, IFamilyInstanceWrapper familyInstance, XYZ startPoint)
        {
            if (segment == null)
            {
                throw new ArgumentNullException(nameof(segment));
            }
            if (segmentVector == null)
            {
                throw new ArgumentNullException(nameof(segmentVector));
            }
            if (familyInstance == null)
            {
                throw new ArgumentNullException(nameof(familyInstance));
            }
            if (startPoint == null)
            {
                throw new ArgumentNullException(nameof(startPoint));
            }

            var opening = CreateOpening(segmentVector, familyInstance, startPoint);
            segment.Openings.Add(opening);

           
        }

        /// <summary>
        /// Finds the endpoints of a straight wall. Without an elevation profile, the location
        /// line's ends are used. With a profile, every tessellated profile point is projected onto
        /// the line through a plane whose normal is the line direction, and the smallest and
        /// largest signed distances become the ends.
        /// </summary>
        static (XYZ startPoint, XYZ endPoint) GetLinearWallEndPoints(IWallWrapper wall, ILineWrapper line)
        {
            if (wall == null)
            {
                throw new ArgumentNullException(nameof(wall));
            }
            if (line == null)
            {
                throw new ArgumentNullException(nameof(line));
            }

            XYZ startPoint;
            XYZ endPoint;
            if(wall.HasElevationProfile == false)
            {
                startPoint = line.GetEndPoint(0);
                endPoint = line.GetEndPoint(1);
            }
            else // Prepare for sloped or indented walls
            {
                // Start at the extreme values so that the first projected point sets both bounds.
                double minPos = double.MaxValue;
                double maxPos = double.MinValue;
                IEnumerable<ICurveLoopWrapper> loops = wall.GetElevationProfile();
                // Plane is disposable in the Revit API, so it is released as soon as the
                // projections are done.
                using (Plane plane = Plane.CreateByNormalAndOrigin(line.Direction, line.Origin))
                {
                    foreach (var loop in loops)
                    {
                        if (loop == null)
                        {
                            throw new NullVariableException("loop");
                        }

                        foreach (ICurveWrapper curve in loop)
                        {
                            if (curve == null)
                            {
                                throw new NullVariableException("curve");
                            }

                            foreach (XYZ point in curve.Tessellate())
                            {
                                // The signed distance to a plane through the origin with the line
                                // direction as normal equals the point's coordinate along the
                                // line. For example, a point 2 units past the origin along the
                                // direction gives 2.
                                double pos = plane.SignedDistance(point);

                                if (pos < minPos)
                                {
                                    minPos = pos;
                                }

                                if (pos > maxPos)
                                {
                                    maxPos = pos;
                                }
                            }
                        }
                    }
                }
                // Rebuilds the points on the location line itself, so profile points higher up or
                // offset sideways only affect how far along the line the ends lie.
                startPoint = line.Origin + (line.Direction * minPos);
                endPoint = line.Origin + (line.Direction * maxPos);
            }
            

            return (startPoint, endPoint);
        }

        /// <summary>
        /// Rebuilds the storey id from the level id and finds the storey with a linear search. Null
        /// means no storey has been created for that level yet.
        /// </summary>
        BuildingStorey2d GetBuildingStoreyByLevelId(ElementId levelId)
        {
            if (levelId == null) throw new ArgumentNullException(nameof(levelId));

            var buildingStoreyId = GetId("bldg-stry-", levelId.Value);
            return GBXml.Campus.Building.BuildingStoreys
                .FirstOrDefault(bs => bs.Id == buildingStoreyId);
        }

        /// <summary>
        /// Lazily yields the doors and windows directly hosted by the wall. Inserts hosted
        /// elsewhere, and inserts without a category, are skipped.
        /// </summary>
        IEnumerable<IFamilyInstanceWrapper> FindWallInserts(IWallWrapper wall)
        {
            if (wall == null)
            {
                throw new ArgumentNullException(nameof(wall));
            }

            // All four flags are false, which leaves out rectangular openings, shadows, embedded
            // walls and shared embedded inserts.
            IList<ElementId> familyInstancesIds = wall.FindInserts(false, false, false, false);

            foreach (ElementId familyInstanceId in familyInstancesIds)
            {
                // Every id returned by FindInserts must resolve to an element, otherwise
                // enumeration stops with an exception.
                var familyInstance = (IFamilyInstanceWrapper)document.GetElement(familyInstanceId);

                if (familyInstance == null)
                {
                    throw new NullVariableException("familyInstance");
                }

                // An insert found through this wall but hosted by another element is skipped, so
                // the same window is not attached to two walls.
                if (familyInstance.Host?.Id != wall.Id || familyInstance.Category == null)
                {
                    continue;
                }

                if (familyInstance.Category.Id.Value == (int)BuiltInCategory.OST_Windows ||
                    familyInstance.Category.Id.Value == (int)BuiltInCategory.OST_Doors)
                {
                    yield return familyInstance;
                }
            }
        }

        /// <summary>
        /// Builds the segment record for a wall: constraints, offsets, room bounding flag,
        /// orientation, and a construction reference per wall type. The layer and construction are
        /// registered once per wall type. Returns null when reading the wall's Orientation throws.
        /// </summary>
        gbXML2d.Segment CreateSegmentFromWall(IWallWrapper wall)
        {
            if (wall == null)
            {
                throw new ArgumentNullException(nameof(wall));
            }

            try
            {
                // Only checks that Orientation can be read. The value is not used here.
                XYZ direction = wall.Orientation;
            }
            catch (Exception) //If the wall isn't straight, we ignore it. If the wall.Location isn't a Line, we should ignore it too.
            {
                return null;
            }

            var segment = new gbXML2d.Segment(GetId("seg-", wall.Id.Value))
            {
                RoomBounding = wall.get_Parameter(BuiltInParameter.WALL_ATTR_ROOM_BOUNDING)?.AsInteger() == 1,
                BaseConstraintIdRef = GetConstraintId(wall, BuiltInParameter.WALL_BASE_CONSTRAINT),
                TopConstraintIdRef = GetConstraintId(wall, BuiltInParameter.WALL_HEIGHT_TYPE),
                BaseOffset = GetDistance(wall, BuiltInParameter.WALL_BASE_OFFSET),
                TopOffset = GetDistance(wall, BuiltInParameter.WALL_TOP_OFFSET),
                UserHeight = GetDistance(wall, BuiltInParameter.WALL_USER_HEIGHT_PARAM)
            };

            SetElementProperties(wall, segment);
            // The stored orientation is the negated wall Orientation, expressed as a unit vector.
            segment.Orientation = wall.Orientation.Negate().ToCartesianUnitVector();

            var layerId = GetId("lay-", wall.WallType.Id.Value);
            AddLayerIfNotExists(layerId, wall.WallType);

            var constructionId = GetId("cons-", wall.WallType.Id.Value);
            // The construction is added only the first time its wall type is seen, so walls that
            // share a type share one construction.
            if (GBXml.Constructions.All(c => c.Id != constructionId))
            {
                AddConstruction(wall.WallType, constructionId, layerId);
            }

            segment.ConstructionIdRef = constructionId;

            return segment;
        }

        /// <summary>
        /// Copies the data every exported element shares: the CAD object id, phase references when
        /// the phases are real, and the design option reference when the element belongs to one.
        /// The ids are built with the same prefixes as in AddPhases and AddDesignOptionSets.
        /// </summary>
        void SetElementProperties(IElementWrapper element, GBXmlElementOriginatingFromElement gbXmlElement)
        {
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }
            if (gbXmlElement == null)
            {
                throw new ArgumentNullException(nameof(gbXmlElement));
            }

            gbXmlElement.CADObjectId = element.GetCadObjectId();
            if (element.CreatedPhaseId != ElementId.InvalidElementId)
            {
                gbXmlElement.CreatedPhaseId = GetId("ph-", element.CreatedPhaseId.Value);
            }

            if (element.DemolishedPhaseId != ElementId.InvalidElementId)
            {
                gbXmlElement.DemolishedPhaseId = GetId("ph-", element.DemolishedPhaseId.Value);
            }

            if (element.DesignOption != null)
            {
                gbXmlElement.DesignOptionId = GetId("do-", element.DesignOption.Id.Value);
            }
        }

        /// <summary>
        /// Builds the opening record for a hosted door or window. It sets the type, the window type
        /// reference and the nominal dimensions. It then tries the wall cutout to get the sill
        /// height and the actual size. When the cutout fails, it records the instance elevation and
        /// queues the opening for later dimension calculation. Finally it sets the storey reference
        /// and the relative position along the segment.
        /// </summary>
        gbXML2d.Opening2d CreateOpening(XYZ segmentVector, IFamilyInstanceWrapper familyInstance, XYZ startPoint)
        {
            if (segmentVector == null)
            {
                throw new ArgumentNullException(nameof(segmentVector));
            }
            if (familyInstance == null)
            {
                throw new ArgumentNullException(nameof(familyInstance));
            }
            if (startPoint == null)
            {
                throw new ArgumentNullException(nameof(startPoint));
            }

            var opening = new Opening2d(); //As we calculate for each Family Instance type, two instances of the same category don't have the same parameters
            SetElementProperties(familyInstance, opening);

            if (familyInstance.Category == null)
            {
                throw new NullMemberException("familyInstance.Category");
            }

            // Doors map to NonSlidingDoor and windows to OperableWindow. Any other category leaves
            // OpeningType at its default.
            switch ((BuiltInCategory)familyInstance.Category.Id.Value)
            {
                case BuiltInCategory.OST_Doors:
                    opening.OpeningType = gbXML.OpeningTypeEnum.NonSlidingDoor;
                    break;
                case BuiltInCategory.OST_Windows:
                    opening.OpeningType = gbXML.OpeningTypeEnum.OperableWindow;
                    break;
            }

            // One window type per family symbol, added the first time that symbol is met.
            var windowTypeId = GetId("wt-", familyInstance.Symbol.Id.Value);
            opening.WindowTypeIdRef = windowTypeId;
            AddWindowTypeIfNotExists(windowTypeId, familyInstance.Symbol);

            //We read height and width parameters values from the type if instance parameters don't exist
            var id = GetId("rg-", familyInstance.Id.Value);
            opening.RectangularGeometry = new RectangularGeometry2d(id)
            {
                HeightParameterValue = GBXmlUtils.ToMeters(familyInstance.GetDimensionFromInstanceOrType(BuiltInParameter.DOOR_HEIGHT)),
                WidthParameterValue = GBXmlUtils.ToMeters(familyInstance.GetDimensionFromInstanceOrType(BuiltInParameter.DOOR_WIDTH)),
                SillHeightParameterValue = GBXmlUtils.ToMeters(familyInstance.GetDimensionFromInstanceOrType(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM))
            };
            // If either width or height is zero, both are replaced by the instance's overall
            // height and width.
            if (opening.RectangularGeometry.WidthParameterValue == 0 || opening.RectangularGeometry.HeightParameterValue == 0)
            {
                opening.RectangularGeometry.HeightParameterValue = Convert.ToDouble(familyInstance.OverallHeight, System.Globalization.CultureInfo.InvariantCulture);
                opening.RectangularGeometry.WidthParameterValue = Convert.ToDouble(familyInstance.OverallWidth, System.Globalization.CultureInfo.InvariantCulture);
            }

            // A direct cast. A non-point location would throw here, not give null.
            var familyInstanceLocation = (LocationPointWrapper)familyInstance.Location;

            var level = (ILevelWrapper)document.GetElement(familyInstance.LevelId);
            // Without a level, the opening gets no sill height, no cutout dimensions and no storey
            // reference, but its position is still computed.
            if (level != null)
            {
                IWallWrapper wall = (IWallWrapper)familyInstance.Host;
                if (wall == null)
                {
                    throw new NullVariableException("wall");
                }

                ILocationCurveWrapper locationCurve = (ILocationCurveWrapper)wall.Location;
                if (locationCurve == null)
                {
                    throw new NullVariableException("locationCurve");
                }

                // Cutout dimensions are computed only for walls with a straight location line. For
                // curved hosts this whole block is skipped.
                if (locationCurve.Curve is ILineWrapper line)
                {
                    var wallDirection = line.Direction;

                    try
                    {
                        //We save the sill height in the GBXml first by using the cut of the wall, then the bounding box
                        ICurveLoopWrapper curveLoop = document.GetInstanceCutoutFromWall(wall, familyInstance, out XYZ _);
                        double minElevation = curveLoop.GetMinZ();
                        // The sill height comes from the lowest Z of the cutout, relative to the
                        // level elevation. For example, a cutout starting at 13 on a level at 10
                        // gives 3, before conversion to meters.
                        opening.RectangularGeometry.SillHeight = GBXmlUtils.ToMeters(minElevation - level.ProjectElevation);

                        if (curveLoop.HasPlane())
                        {
                            //We define a plane oriented to the wall 
                            using (Plane wallCutPlane = curveLoop.GetPlane())
                            using (var plane = Plane.CreateByOriginAndBasis(wallCutPlane.Origin, wallDirection, XYZ.BasisZ))
                            {
                                //We project the curve on it for have the curve position
                                if (curveLoop.IsRectangular(plane))
                                {
                                    //If the project is rectangular, we define the width and the height of the bounding box
                                    opening.RectangularGeometry.Height = GBXmlUtils.ToMeters(curveLoop.GetRectangularHeight(plane));
                                    // If the cutout is not planar, or not rectangular in that
                                    // plane, Height and Width stay unset and only the parameter
                                    // values remain.
                                    opening.RectangularGeometry.Width = GBXmlUtils.ToMeters(curveLoop.GetRectangularWidth(plane));
                                }
                            }
                        }
                    }
                    catch (Autodesk.Revit.Exceptions.InvalidOperationException) // If inplace wall
                    {
                        // When the cutout cannot be computed, the opening is queued by family id
                        // and then by type name. Its elevation relative to the level is kept so
                        // its dimensions can be worked out later.
                        if (familyInstanceLocation == null)
                        {
                            throw new NullVariableException("familyInstanceLocation");
                        }

                        // Unlike the sill height above, this difference is not converted with
                        // ToMeters.
                        opening.RectangularGeometry.FamilyInstanceElevationRelativeToLevel = familyInstanceLocation.Point.Z - level.ProjectElevation;

                        // Grouping: the first opening of a family creates the family entry, the
                        // first of a type creates the type list, and later openings of that type
                        // are appended to it.
                        if (!OpeningsForWhichDimensionsHaveToBeCalculated.ContainsKey(familyInstance.Symbol.Family.Id))
                        {
                            var types = new Dictionary<string, List<Opening2d>> { { familyInstance.Symbol.Name, new List<Opening2d> { opening } } };
                            OpeningsForWhichDimensionsHaveToBeCalculated.Add(familyInstance.Symbol.Family.Id, types);
                        }
                        else
                        {
                            var types = OpeningsForWhichDimensionsHaveToBeCalculated[familyInstance.Symbol.Family.Id];
                            if (types == null)
                            {
                                throw new NullVariableException("types");
                            }

                            if (!types.ContainsKey(familyInstance.Symbol.Name))
                            {
                                types.Add(familyInstance.Symbol.Name, new List<Opening2d> { opening });
                            }
                            else
                            {
                                List<Opening2d> openings = types[familyInstance.Symbol.Name];
                                if (openings == null)
                                {
                                    throw new NullVariableException("openings");
                                }

                                openings.Add(opening);
                            }
                        }
                    }
                }

                // Attaches the opening to its level's storey, creating the storey if the level has
                // none yet.
                var building2dStorey = GetBuildingStoreyByLevelId(familyInstance.LevelId) ?? AddBuildingStorey(level);
                opening.RectangularGeometry.BuildingStoreyIdRef = building2dStorey.Id;
            }

            if (familyInstanceLocation == null)
            {
                throw new NullVariableException("familyInstanceLocation");
            }
            var familyInstanceToStartPoint = familyInstanceLocation.Point - startPoint;
            // Replaces the Z component with the segment vector's Z, so for a horizontal segment (Z
            // = 0) only the plan offset from the segment start counts.
            familyInstanceToStartPoint = new XYZ(familyInstanceToStartPoint.X, familyInstanceToStartPoint.Y, segmentVector.Z); //We restrain the vector to the wall as a 2d object.
                                                                                                                               //See: http://msdn.microsoft.com/en-us/library/bb291502.aspx for understanding of this calcul.
                                                                                                                               //We round the number to 6 after the comma to avoid having a NumDouble type in the Position Attribut in the gbXML file.
            double position = Math.Round(Math.Abs(segmentVector.Normalize().DotProduct(familyInstanceToStartPoint) / segmentVector.GetLength()), gbXML.Digits.HIGH);
            opening.RectangularGeometry.Position = position;

            return opening;
        }

        /// <summary>
        /// Turns the level referenced by a wall parameter into a storey id. It returns an empty
        /// string when the parameter is missing or does not point to a level. The storey itself is
        /// not required to exist.
        /// </summary>
        string GetConstraintId(IWallWrapper wall, BuiltInParameter builtInParameter)
        {
            if (wall == null)
            {
                throw new ArgumentNullException(nameof(wall));
            }

            IParameterWrapper parameter = wall.get_Parameter(builtInParameter);
            if (parameter != null)
            {
                var elementId = parameter.AsElementId();

                var levelWrapper = (ILevelWrapper)document.GetElement(elementId);
                if (levelWrapper != null)
                {
                    return GetId("bldg-stry-", levelWrapper.Id.Value);
                }
            }

            return "";
        }

        /// <summary>
        /// Reads a length parameter of the wall and converts it to meters. A missing parameter
        /// gives 0.
        /// </summary>
        double GetDistance(IWallWrapper wall, BuiltInParameter builtInParameter)
        {
            if (wall == null)
            {
                throw new ArgumentNullException(nameof(wall));
            }

            IParameterWrapper parameter = wall.get_Parameter(builtInParameter);
            if (parameter != null)
            {
                return GBXmlUtils.ToMeters(parameter.AsDouble());
            }
            else
            {
                return 0;
            }
        }

        #endregion
    }
}
