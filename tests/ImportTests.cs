/*
 * Checks the import of Pleiades sizing results into room parameters, from a chosen file and from a
 * results folder. Each test gets a new document holding one level and two rooms and writes a
 * results XML into a new temporary folder. It then runs the import command with a factory whose
 * open dialog returns that path. Results are expected in Revit internal units, and missing values
 * come out as 0. Bad input must raise a UserErrorException and leave the document unchanged, and
 * the last test checks how CommandUtils shows such an error.
 */
using Autodesk.Revit.DB;
using Room = Autodesk.Revit.DB.Architecture.Room;
using Autodesk.Revit.UI;
using Brameria.Exceptions;
using Brameria.ImportXml;
using Brameria.Wrappers.Revit;
using Xunit;

namespace Brameria.Tests;

public class ImportTests
{
    private readonly Document document = new() { Title = "Projet" };
    private readonly Room living;
    private readonly Room bedroom;
    private readonly Level level;

    public ImportTests()
    {
        level = document.Add(new Level { Name = "Niveau 0" });
        living = document.Add(new Room { Name = "Séjour" });
        bedroom = document.Add(new Room { Name = "Chambre" });
    }

    [Fact]
    public void FromFile_FillsTheRoomsParametersInInternalUnits()
    {
        // Both room IDs are written into the file, but the bedroom entry has no sizing data.
        var fileName = WriteResults(ResultsXml(living.Id.ToString(), bedroom.Id.ToString()));
        var command = new ImportXmlCommand(TestModel.NewCommandDataWrapper(document), new FakeFactory(fileName));

        Assert.Equal(Result.Succeeded, command.Execute());

        AssertLivingRoomImported();
        // The bedroom's empty entry still gets the parameter, set to 0.
        Assert.Equal(0, bedroom.get_Parameter(SharedParameters.HotPower).AsDouble());

        // Re-importing without the cooling line must reset the living room's cooling power to 0
        // instead of keeping the earlier 1.2 kW.
        var withoutCooling = WriteResults(ResultsXml(living.Id.ToString(), bedroom.Id.ToString()).Replace("<PuissanceFroid Unite=\"KW\">1.2</PuissanceFroid>", ""));
        new ImportXmlCommand(TestModel.NewCommandDataWrapper(document), new FakeFactory(withoutCooling)).Execute();
        Assert.Equal(0, living.get_Parameter(SharedParameters.CoolingPower).AsDouble());
    }

    [Fact]
    public void FromResultsFolder_ImportsTheResultsXmlOfTheFolder()
    {
        var folder = Path.GetDirectoryName(WriteResults(ResultsXml(living.Id.ToString(), bedroom.Id.ToString())))!;
        var command = new ImportXmlCommand(TestModel.NewCommandDataWrapper(document), new FakeFactory(null));

        // The folder path alone is enough, because the command finds the Resultats.xml written
        // there without any dialog.
        Assert.Equal(Result.Succeeded, command.ExecuteFromResultsFolder(folder));

        AssertLivingRoomImported();
    }

    [Fact]
    public void FromResultsFolder_WithoutResults_NamesTheFolder()
    {
        var folder = TestModel.NewTemporaryDirectory();
        var command = new ImportXmlCommand(TestModel.NewCommandDataWrapper(document), new FakeFactory(null));

        // With no results file in the folder, the error message must name the folder.
        var exception = Assert.Throws<UserErrorException>(() => command.ExecuteFromResultsFolder(folder));
        Assert.Contains(folder, exception.Message);
    }

    /// <summary>
    /// The rows cover an unknown unit, the ID of a level instead of a room, an ID that is not a
    /// number, and truncated XML. ROOM and LEVEL are replaced with real IDs before use, and for the
    /// truncated case the syntax instructions are checked instead of a message.
    /// </summary>
    [Theory]
    [InlineData("<Pieces><Piece Id=\"ROOM\"><Dimensionnement><PuissanceChaud Unite=\"BTU\">1</PuissanceChaud></Dimensionnement></Piece></Pieces>", "Unité non supportée : BTU")]
    [InlineData("<Pieces><Piece Id=\"LEVEL\"><Dimensionnement /></Piece></Pieces>", "ne correspond pas à un élément Pièce")]
    [InlineData("<Pieces><Piece Id=\"salon\"><Dimensionnement /></Piece></Pieces>", "ne peut pas être converti en identifiant Revit")]
    [InlineData("<Pieces><Piece Id=", "")]
    public void BadResults_AreUserErrors_AndChangeNothing(string xml, string expectedMessage)
    {
        xml = xml.Replace("ROOM", living.Id.ToString()).Replace("LEVEL", level.Id.ToString());
        var command = new ImportXmlCommand(TestModel.NewCommandDataWrapper(document), new FakeFactory(WriteResults(xml)));

        var exception = Assert.Throws<UserErrorException>(() => command.Execute());

        Assert.Contains(expectedMessage, exception.Message);
        if (expectedMessage == "") Assert.Equal("Veuillez vérifier sa syntaxe.", exception.Instructions);
        // The document must not be left inside an open transaction, and the living room's power
        // must stay 0 or absent.
        Assert.False(document.IsModifiable);
        // After a failed import the parameter may not exist at all, hence the null-conditional and
        // the fallback to 0.
        Assert.Equal(0, living.get_Parameter(SharedParameters.HotPower)?.AsDouble() ?? 0);
    }

    [Fact]
    public void CommandUtils_ShowsAUserErrorWithItsInstructions()
    {
        var message = string.Empty;
        // A unique instruction lets Single find this test's dialog in TaskDialog.Shown, which may
        // also hold dialogs from other tests.
        var instruction = "Instruction " + Guid.NewGuid();

        var result = CommandUtils.Execute(
            (ExternalCommandData _, ref string _, ElementSet _) => throw new UserErrorException("Fichier introuvable") { Instructions = instruction },
            TestModel.NewCommandData(document), ref message, new ElementSet());

        // The thrown exception becomes a Failed result and a dialog whose main instruction is the
        // message and whose content is the instructions.
        Assert.Equal(Result.Failed, result);
        var dialog = Assert.Single(TaskDialog.Shown, d => d.MainContent == instruction);
        Assert.Equal("Fichier introuvable", dialog.MainInstruction);
    }

    private void AssertLivingRoomImported()
    {
        // Expected values are in Revit internal units: watts are divided by 0.09290304, the square
        // foot in m², so 2.5 kW becomes 2500 / 0.09290304. Flows in m³/h are divided by 3600 and
        // then by 0.028316846592, the cubic foot in m³.
        Assert.Equal(2500 / 0.09290304, living.get_Parameter(SharedParameters.HotPower).AsDouble(), 6);
        Assert.Equal(1200 / 0.09290304, living.get_Parameter(SharedParameters.CoolingPower).AsDouble(), 6);
        Assert.Equal(90 / 3600.0 / 0.028316846592, living.get_Parameter(SharedParameters.FlowRateExtractedAir).AsDouble(), 9);
        Assert.Equal(60 / 3600.0 / 0.028316846592, living.get_Parameter(SharedParameters.FlowRateSupplyAir).AsDouble(), 9);
        Assert.Equal(30 / 3600.0 / 0.028316846592, living.get_Parameter(SharedParameters.SupplyAirInlet).AsDouble(), 9);
        Assert.Equal("Séjour", living.get_Parameter(SharedParameters.PieceRef).AsString());
    }

    /// <summary>
    /// The units vary in case and spelling (kW, KW, m3/h, m³/h), and the import must accept each of
    /// them.
    /// </summary>
    private static string ResultsXml(string livingId, string bedroomId) => $"""
        <?xml version="1.0" encoding="utf-8"?>
        <Pieces>
          <Piece Id="{livingId}">
            <Dimensionnement>
              <PuissanceChaud Unite="kW">2.5</PuissanceChaud>
              <PuissanceFroid Unite="KW">1.2</PuissanceFroid>
              <DebitAirExtrait Unite="m3/h">90</DebitAirExtrait>
              <DebitAirSouffle Unite="m3/h">60</DebitAirSouffle>
              <EntreeAirSouffle Unite="m³/h">30</EntreeAirSouffle>
              <PieceRef>Séjour</PieceRef>
            </Dimensionnement>
          </Piece>
          <Piece Id="{bedroomId}" />
        </Pieces>
        """;

    private static string WriteResults(string xml)
    {
        var fileName = Path.Combine(TestModel.NewTemporaryDirectory(), "Resultats.xml");
        File.WriteAllText(fileName, xml);
        return fileName;
    }

    private class FakeFactory(string? fileName) : IImportXmlCommandFactory
    {
        /// <summary>
        /// The null-forgiving value lets the folder tests pass null, in which case the dialog
        /// reports no choice.
        /// </summary>
        public IOpenFileDialogWrapper NewOpenFileDialog() => new FakeOpenFileDialog { FileName = fileName! };
        /// <summary>
        /// The tests here expect no stream reader or folder dialog, so any call to these throws.
        /// </summary>
        public IStreamReaderWrapper NewStreamReader(string name) => throw new NotSupportedException();
        public IFolderBrowserDialogWrapper NewFolderBrowserDialog() => throw new NotSupportedException();
    }

    private class FakeOpenFileDialog : IOpenFileDialogWrapper
    {
        public string Filter { get; set; } = "";
        public string FileName { get; set; } = "";
        public string InitialDirectory { get; set; } = "";
        public bool? ShowDialog() => FileName != null;
    }
}
