/*
 * Imports room dimensioning results from an XML file into Revit rooms. Execute takes a path, or
 * asks for one through a file dialog, and reads it into Rooms. In one transaction it then creates
 * six room shared parameters where missing and writes each room's values. ExecuteFromResultsFolder
 * picks a folder, or asks for one, takes its first XML file and hands it to Execute. The injected
 * factory supplies the dialogs.
 */
using Brameria.Exceptions;
using Brameria.Wrappers.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.IO;
using System.Linq;

namespace Brameria.ImportXml;

internal class ImportXmlCommand
{
    #region Fields
    /// <summary>
    /// Used only when no path or folder is passed in, so callers that pass one never open a dialog.
    /// </summary>
    private readonly IImportXmlCommandFactory factory;
    private readonly IDocumentWrapper document;
    #endregion

    public ImportXmlCommand(IExternalCommandDataWrapper externalCommandData, IImportXmlCommandFactory factory)
    {
        this.factory = factory ?? throw new ArgumentNullException(nameof(factory));

        // ActiveUIDocument is null when no document is open, so construction fails early with
        // NullMemberException instead of at the first transaction.
        var document = externalCommandData.UIApplication.ActiveUIDocument?.Document;
        if (document is null) throw new NullMemberException(nameof(Document));
        this.document = document;
    }

    public Result Execute(string? inputFullPath = null)
    {
        if (inputFullPath is null)
        {
            var dialog = factory.NewOpenFileDialog();
            dialog.Filter = "Fichier XML (*.xml)|*.xml";
            var dialogResult = dialog.ShowDialog();
            // Only an explicit false result cancels; nothing has been read or changed at this
            // point.
            if (dialogResult == false) return Result.Cancelled;
            inputFullPath = dialog.FileName;
        }

        var serializer = new GenericXmlSerializer<Rooms>();
        Rooms rooms;
        try
        {
            rooms = serializer.Read(inputFullPath);
        }
        catch (InvalidOperationException e)
        {
            // Read failures surfacing as InvalidOperationException become user errors that keep
            // the original message and add an instruction to check the file's syntax.
            throw new UserErrorException(e.Message, e) { Instructions = "Veuillez vérifier sa syntaxe." };
        }
        if (rooms is null)
        {
            throw new UserErrorException("Aucune donnée n'a pu être chargé depuis le fichier XML.");
        }

        // Parameter creation and all room writes share one transaction, so an exception for any
        // room leaves Commit unreached.
        using (var transaction = document.NewTransaction("Import XML"))
        {
            var transactionStatus = transaction.Start();
            if (transactionStatus == TransactionStatus.Started)
            {
                // Must run before filling rooms: SetValue throws NullVariableException when a room
                // lacks the parameter.
                CreateSharedParametersIfNotExists();
                foreach (var roomInfo in rooms)
                {
                    FillRoomParameters(roomInfo);
                }
                transaction.Commit();
            }
            else
            {
                throw new TransactionCannotStartException(transactionStatus);
            }
        }

        return Result.Succeeded;
    }

    public Result ExecuteFromResultsFolder(string? resultsFolder = null)
    {
        resultsFolder ??= SelectResultsFolder();
        if (resultsFolder is null) return Result.Cancelled;

        // Only the folder's top level is searched. Ordinal order makes the choice repeatable, e.g.
        // "B.xml" comes before "a.xml" because uppercase letters sort first.
        var resultsFullPath = Directory.GetFiles(resultsFolder, "*.xml").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
        if (resultsFullPath is null)
        {
            throw new UserErrorException($"Aucun fichier de résultats XML n'a été trouvé dans le dossier \"{resultsFolder}\".")
            {
                Instructions = "Veuillez choisir le dossier des résultats d'une simulation Pleiades."
            };
        }

        return Execute(resultsFullPath);
    }

    private string? SelectResultsFolder()
    {
        var dialog = factory.NewFolderBrowserDialog();
        dialog.Description = "Dossier des résultats Pleiades";
        dialog.ShowNewFolderButton = false;
        // Any result other than OK yields null, which ExecuteFromResultsFolder maps to Cancelled.
        return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : null;
    }

    private void CreateSharedParametersIfNotExists()
    {
        // All six parameters are bound to the Rooms category only.
        var categories = new BuiltInCategory[] { BuiltInCategory.OST_Rooms };

        document.CreateInstanceSharedParameterIfNotExists(SharedParameters.HotPower, categories);
        document.CreateInstanceSharedParameterIfNotExists(SharedParameters.CoolingPower, categories);
        document.CreateInstanceSharedParameterIfNotExists(SharedParameters.FlowRateExtractedAir, categories);
        document.CreateInstanceSharedParameterIfNotExists(SharedParameters.FlowRateSupplyAir, categories);
        document.CreateInstanceSharedParameterIfNotExists(SharedParameters.SupplyAirInlet, categories);
        document.CreateInstanceSharedParameterIfNotExists(SharedParameters.PieceRef, categories);
    }

    private void FillRoomParameters(Room room)
    {
        if (room == null) throw new ArgumentNullException(nameof(room));
        // Rooms without dimensioning data are skipped without error.
        if (room.Dimensioning is null) return;

        // The XML Id must parse as a long. For example, "123456" looks up ElementId 123456, while
        // "R12" throws a user error.
        if (long.TryParse(room.Id, out long rawId))
        {
            // An element that exists but is not a room also throws, so a wrong Id never writes to
            // another element type.
            var revitRoom = document.GetElement(new ElementId(rawId)) as IRoomWrapper;
            if (revitRoom != null)
            {
                SetValue(revitRoom, SharedParameters.HotPower, room.Dimensioning.HotPower);
                SetValue(revitRoom, SharedParameters.CoolingPower, room.Dimensioning.CoolingPower);
                SetValue(revitRoom, SharedParameters.FlowRateExtractedAir, room.Dimensioning.FlowRateExtractedAir);
                SetValue(revitRoom, SharedParameters.FlowRateSupplyAir, room.Dimensioning.FlowRateSupplyAir);
                SetValue(revitRoom, SharedParameters.SupplyAirInlet, room.Dimensioning.SupplyAirInlet);
                SetValue(revitRoom, SharedParameters.PieceRef, room.Dimensioning.PieceRef);
            }
            else
            {
                throw new UserErrorException("L'identifiant de pièce \"" + room.Id + "\" ne correspond pas à un élément Pièce.");
            }
        }
        else
        {
            throw new UserErrorException("L'identifiant de pièce \"" + room.Id + "\" ne peut pas être converti en identifiant Revit.");
        }
    }

    private static void SetValue(IRoomWrapper room, Guid parameterGuid, ValueWithUnit value)
    {
        if (room == null) throw new ArgumentNullException(nameof(room));

        var parameter = room.get_Parameter(parameterGuid);
        if (parameter is null) throw new NullVariableException(nameof(parameter));
        if (value is null)
        {
            // A missing value clears the parameter to 0.0 rather than keeping its previous value.
            parameter.Set(0.0);
            return;
        }
        // Units are matched after lowercasing, so "KW" selects kilowatts. A null or unknown unit
        // falls to the default arm and throws. The value is then converted to Revit internal
        // units.
        var unit = value.Unit?.ToLowerInvariant() switch
        {
            "kw" => UnitTypeId.Kilowatts,
            "m3/h" or "m³/h" => UnitTypeId.CubicMetersPerHour,
            _ => throw new UserErrorException("Unité non supportée : " + value.Unit)
        };
        parameter.Set(UnitUtils.ConvertToInternalUnits(value.Value, unit));
    }

    private static void SetValue(IRoomWrapper room, Guid parameterGuid, string value)
    {
        if (room == null) throw new ArgumentNullException(nameof(room));
        var parameter = room.get_Parameter(parameterGuid);
        if (parameter is null) throw new NullVariableException(nameof(parameter));
        if (value is null)
        {
            // A missing text value is written as an empty string, clearing any previous text.
            parameter.Set(string.Empty);
            return;
        }
        parameter.Set(value);
    }
}
