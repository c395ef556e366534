using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace Brameria.Tests;

/// <summary>
/// A small project laid out in the Revit stand-in (lengths given in metres): two levels, a room on each,
/// four walls of a compound type around the ground floor with a window and a door, a floor, a roof,
/// and a room separation line upstairs.
/// </summary>
internal class ExportModel
{
    public Document Document { get; } = new() { Title = "Maison.rvt" };
    public Level Ground { get; }
    public Level Upstairs { get; }
    public Room Living { get; }
    public Room Bedroom { get; }
    public WallType WallType { get; }
    public List<Wall> Walls { get; } = new();
    public FamilySymbol WindowSymbol { get; }
    public FamilySymbol DoorSymbol { get; }
    public FamilyInstance Door { get; }
    public FloorType FloorType { get; }
    public RoofType RoofType { get; }

    /// <summary>
    /// Converts metres to Revit's internal feet: M(3) = 3 / 0.3048 ≈ 9.843 ft. Every length,
    /// elevation and area below passes through it.
    /// </summary>
    public static double M(double meters) => meters / 0.3048;

    /// <summary>
    /// Builds a point from metre coordinates; z defaults to 0, so P(6, 4) lies at ground level.
    /// </summary>
    public static XYZ P(double x, double y, double z = 0) => new(M(x), M(y), M(z));

    public ExportModel()
    {
        var phase = Document.Add(new Phase { Name = "Nouvelle construction" });
        Document.SiteLocation.PlaceName = "Lyon";
        Ground = Document.Add(new Level { Name = "Niveau 0", Elevation = 0 });
        Upstairs = Document.Add(new Level { Name = "Niveau 1", Elevation = M(3) });

        // The thermal values are given in SI units, and AddMaterial converts them to internal
        // units.
        var concrete = AddMaterial("Béton", 2.3, 2400, 1000);
        var insulation = AddMaterial("Isolant", 0.035, 30, 1450);
        WallType = Document.Add(new WallType { Name = "Béton 20 + isolant 10", FamilyName = "Mur de base" });
        WallType.SetCompoundStructure(new CompoundStructure(new[]
        {
            new CompoundStructureLayer(M(0.2), MaterialFunctionAssignment.Structure, concrete.Id),
            new CompoundStructureLayer(M(0.1), MaterialFunctionAssignment.Insulation, insulation.Id),
        }));

        // The corners run anticlockwise around the 6 × 4 m footprint. Wall i goes from corner i to
        // corner i + 1, and (i + 1) % 4 closes the loop from (0, 4) back to (0, 0).
        var corners = new[] { P(0, 0), P(6, 0), P(6, 4), P(0, 4) };
        for (var i = 0; i < 4; i++)
        {
            var start = corners[i];
            var end = corners[(i + 1) % 4];
            var direction = (end - start).Normalize();
            // Orientation is the direction turned a quarter clockwise, (y, −x). For wall 0, which
            // runs along +x, it is (0, −1, 0), pointing out of the footprint, and because the
            // corners go anticlockwise it points outward for every wall. Every wall gets the same
            // bounding box: the whole footprint widened by 0.2 m, 3 m high.
            var wall = Document.Add(new Wall
            {
                WallType = WallType,
                Location = new LocationCurve(Line.CreateBound(start, end)),
                Orientation = new XYZ(direction.Y, -direction.X, 0),
                LevelId = Ground.Id,
                CreatedPhaseId = phase.Id,
                BoundingBox = new BoundingBoxXYZ { Min = P(-0.2, -0.2), Max = P(6.2, 4.2, 3) },
            });
            wall.SetBuiltInParameter(BuiltInParameter.WALL_ATTR_ROOM_BOUNDING, 1);
            wall.SetBuiltInParameter(BuiltInParameter.WALL_BASE_CONSTRAINT, Ground.Id);
            wall.SetBuiltInParameter(BuiltInParameter.WALL_HEIGHT_TYPE, Upstairs.Id);
            wall.SetBuiltInParameter(BuiltInParameter.WALL_USER_HEIGHT_PARAM, M(3));
            Walls.Add(wall);
        }

        // AddSymbol writes the door width and both heights on every symbol, so the window symbol
        // also carries a DOOR_WIDTH of 1.2 m.
        WindowSymbol = AddSymbol("Fenêtre", "120 x 100", BuiltInCategory.OST_Windows, 1.2, 1);
        WindowSymbol.SetBuiltInParameter(BuiltInParameter.CASEWORK_ANALYTIC_CONSTRUCTION_PARAM, "Double vitrage 4/16/4");
        DoorSymbol = AddSymbol("Porte", "90 x 210", BuiltInCategory.OST_Doors, 0.9, 2.1);
        // The window sits on wall 0 (y = 0) at x = 1.5 m with a 0.9 m sill, and its box spans 1.2
        // m in x and 1 m in z. The door sits on wall 3 (x = 0) at y = 3 m, and its box spans 0.9 m
        // in y and 2.1 m in z.
        AddInsert(WindowSymbol, Walls[0], P(1.5, 0, 0.9), P(0.9, -0.15, 0.9), P(2.1, 0.15, 1.9));
        Door = AddInsert(DoorSymbol, Walls[3], P(0, 3, 0), P(-0.15, 2.55, 0), P(0.15, 3.45, 2.1));

        // The rooms must come after the walls, because AddRoom links each boundary segment to
        // Walls[i].
        Living = AddRoom("Séjour", "1", Ground, Upstairs.Id);
        Bedroom = AddRoom("Chambre", "2", Upstairs, ElementId.InvalidElementId);

        FloorType = Document.Add(new FloorType { Name = "Dalle 20", FamilyName = "Sol", ThermalProperties = new ThermalProperties { HeatTransferCoefficient = 3.2 } });
        FloorType.SetCompoundStructure(new CompoundStructure(new[] { new CompoundStructureLayer(M(0.2), MaterialFunctionAssignment.Structure, concrete.Id) }));
        // TopFace takes metres, so the floor face lies at 0 m and the roof face at 6 m, above
        // Niveau 1 at 3 m.
        Document.Add(new Floor { FloorType = FloorType, LevelId = Ground.Id, Geometry = TopFace(0) });
        RoofType = Document.Add(new RoofType { Name = "Toiture isolée", FamilyName = "Toit de base" });
        RoofType.SetCompoundStructure(new CompoundStructure(new[] { new CompoundStructureLayer(M(0.3), MaterialFunctionAssignment.Insulation, insulation.Id) }));
        Document.Add(new RoofBase { RoofType = RoofType, LevelId = Upstairs.Id, Geometry = TopFace(6) });

        var separationStyle = Document.Add(new GraphicsStyle { Name = "<Séparation de pièces>", GraphicsStyleCategory = Document.Settings.Categories[BuiltInCategory.OST_RoomSeparationLines] });
        // This line splits the upstairs footprint at x = 3 m into two 3 × 4 m halves, at Niveau
        // 1's height.
        Document.Add(new ModelLine { LineStyle = separationStyle, LevelId = Upstairs.Id, GeometryCurve = Line.CreateBound(P(3, 0, 3), P(3, 4, 3)) });
    }

    private Material AddMaterial(string name, double conductivity, double density, double specificHeat)
    {
        // For example, a density of 2400 kg/m³ multiplied by one cubic foot in m³ (0.3048³ ≈
        // 0.02832) gives about 67.96 kg/ft³ in internal units.
        var asset = new ThermalAsset(name, ThermalMaterialType.Solid)
        {
            ThermalConductivity = UnitUtils.ConvertToInternalUnits(conductivity, UnitTypeId.WattsPerMeterKelvin),
            Density = UnitUtils.ConvertToInternalUnits(density, UnitTypeId.KilogramsPerCubicMeter),
            SpecificHeat = UnitUtils.ConvertToInternalUnits(specificHeat, UnitTypeId.JoulesPerKilogramDegreeCelsius),
        };
        return Document.Add(new Material { Name = name, ThermalAssetId = PropertySetElement.Create(Document, asset).Id });
    }

    private FamilySymbol AddSymbol(string familyName, string name, BuiltInCategory category, double width, double height)
    {
        var family = Document.Add(new Family { Name = familyName, BuiltInCategory = category });
        var symbol = Document.Add(new FamilySymbol { Name = name, Family = family, BuiltInCategory = category });
        symbol.SetBuiltInParameter(BuiltInParameter.DOOR_WIDTH, M(width));
        symbol.SetBuiltInParameter(BuiltInParameter.DOOR_HEIGHT, M(height));
        symbol.SetBuiltInParameter(BuiltInParameter.WINDOW_HEIGHT, M(height));
        return symbol;
    }

    private FamilyInstance AddInsert(FamilySymbol symbol, Wall host, XYZ point, XYZ min, XYZ max)
    {
        var insert = Document.Add(new FamilyInstance
        {
            Symbol = symbol,
            Host = host,
            BuiltInCategory = symbol.BuiltInCategory,
            LevelId = Ground.Id,
            Location = new LocationPoint(point),
            BoundingBox = new BoundingBoxXYZ { Min = min, Max = max },
        });
        // The sill height is the insert point's height: 0.9 m for the window and 0 for the door.
        insert.SetBuiltInParameter(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM, point.Z);
        return insert;
    }

    private Room AddRoom(string name, string number, Level level, ElementId upperLevelId)
    {
        // The area is the whole footprint, 24 m² held in ft²: M(6) * M(4) ≈ 19.69 × 13.12 ≈ 258.3.
        var room = Document.Add(new Room { Name = name, Number = number, LevelId = level.Id, Area = M(6) * M(4), UnboundedHeight = M(3) });
        room.SetBuiltInParameter(BuiltInParameter.ROOM_NAME, name);
        room.SetBuiltInParameter(BuiltInParameter.ROOM_NUMBER, number);
        room.SetBuiltInParameter(BuiltInParameter.ROOM_LOWER_OFFSET, 0.0);
        room.SetBuiltInParameter(BuiltInParameter.ROOM_UPPER_OFFSET, 0.0);
        room.SetBuiltInParameter(BuiltInParameter.ROOM_UPPER_LEVEL, upperLevelId);
        // Elevation is stored in feet, so it is turned back into metres for P; Niveau 1 at M(3)
        // gives z = 3.
        var z = level.Elevation * 0.3048;
        var corners = new[] { P(0, 0, z), P(6, 0, z), P(6, 4, z), P(0, 4, z) };
        // Segment i runs along the same corner pair as wall i, so it names Walls[i] as its
        // boundary element. Upstairs, the segments lie at z = 3 m but still name the ground-floor
        // walls.
        room.BoundarySegments.Add(corners.Select((c, i) => new BoundarySegment(Walls[i].Id, Line.CreateBound(c, corners[(i + 1) % 4]))).ToList());
        return room;
    }

    private static GeometryElement TopFace(double z)
    {
        var corners = new[] { P(0, 0, z), P(6, 0, z), P(6, 4, z), P(0, 4, z) };
        // The four lines close into one loop, and that loop is the only boundary of a single
        // planar face.
        var loop = CurveLoop.Create(corners.Select((c, i) => (Curve)Line.CreateBound(c, corners[(i + 1) % 4])).ToList());
        return new GeometryElement(new GeometryObject[] { new PlanarFace(new[] { loop }) });
    }
}
