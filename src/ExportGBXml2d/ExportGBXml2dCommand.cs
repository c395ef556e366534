/*
 * Exports the active document as 2D gbXML. The previous room and type selection is read from an
 * extensible-storage entity and used to seed the filters window. One transaction then saves the
 * new selection and writes the checked mappings into type shared parameters. After that, an output
 * path is asked for when none was given, and the gbXML is built and serialized. Cancelling the
 * filters window leaves the document untouched. Cancelling the save dialog happens after the
 * commit, so the stored selection and the mappings stay in the document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Brameria.Exceptions;
using Brameria.gbXML2d;
using Brameria.Wrappers.Revit;

namespace Brameria.ExportGBXml2d;

internal class ExportGBXml2dCommand
{
    /// <summary>
    /// Default namespace handed to the serializer for the written gbXML root.
    /// </summary>
    private const string GBXML_NAMESPACE = "http://www.gbxml.org/schema";

    private readonly IExportGBXml2dCommandFactory factory;
    private readonly IDocumentWrapper document;
    /// <summary>
    /// Owner handle for the filters window, passed to the factory and to ShowModalDialog.
    /// </summary>
    private readonly IntPtr mainWindowHandle;

    public ExportGBXml2dCommand(IExternalCommandDataWrapper externalCommandData, IExportGBXml2dCommandFactory factory)
    {
        if (externalCommandData == null) throw new ArgumentNullException(nameof(externalCommandData));
        this.factory = factory ?? throw new ArgumentNullException(nameof(factory));

        // ActiveUIDocument is null when no document is open; the constructor then throws
        // NullMemberException instead of building a command with no document.
        var document = externalCommandData.UIApplication.ActiveUIDocument?.Document;
        if (document is null) throw new NullMemberException(nameof(Document));
        this.document = document;
        mainWindowHandle = externalCommandData.UIApplication.MainWindowHandle;
    }

    /// <summary>
    /// Exports the rooms and types that the user chooses as 2D gbXML, to the given file or to the one the user chooses.
    /// </summary>
    public Result Execute(string? outputFullPath = null)
    {
        var dataStorage = FindDataStorage();
        // The entity is null when no storage carries the schema; an invalid entity counts as
        // having no earlier selection.
        var entity = dataStorage?.GetEntity(SchemaManager.Schema);
        var isEntityValid = entity is not null && entity.IsValid();
        // Both lists are null when there is no valid entity, and the filters window receives those
        // nulls as they are.
        var selectedSpatialElementIds = isEntityValid ? entity!.Get<IList<ElementId>>(SchemaManager.FIELD_NAME_ROOM_IDS) : null;
        var selectedElementTypeIds = isEntityValid ? entity!.Get<IList<ElementId>>(SchemaManager.FIELD_NAME_ELEMENT_TYPE_IDS) : null;

        var filtersWindow = factory.NewFiltersWindow(document, selectedSpatialElementIds, selectedElementTypeIds, mainWindowHandle);
        // The comparison with true treats both false and null as a cancel.
        if (filtersWindow.ShowModalDialog(mainWindowHandle) != true) return Result.Cancelled;

        // The ids are copied into lists because both StoreSelection and the builder read them.
        var spatialElementIds = filtersWindow.SpatialElementIds.ToList();
        var elementTypeIds = filtersWindow.ElementTypeIds.ToList();

        using (var transaction = document.NewTransaction("Export gbXML 2D"))
        {
            var transactionStatus = transaction.Start();
            // Any status other than Started throws before StoreSelection or WriteMappings can
            // touch the document.
            if (transactionStatus != TransactionStatus.Started) throw new TransactionCannotStartException(transactionStatus);

            // The storage element and the entity are written inside the open transaction, because
            // Revit only accepts document changes while a transaction is running.
            StoreSelection(dataStorage, spatialElementIds, elementTypeIds);
            WriteMappings(filtersWindow.ViewModel);
            transaction.Commit();
        }

        if (outputFullPath is null)
        {
            var dialog = factory.NewSaveFileDialog();
            dialog.Filter = "Fichier gbXML (*.xml)|*.xml";
            // The file name is suggested from the document title, for example Projet.rvt gives
            // Projet.xml.
            dialog.FileName = Path.GetFileNameWithoutExtension(document.Title) + ".xml";
            if (dialog.ShowDialog() != true) return Result.Cancelled;
            outputFullPath = dialog.FileName;
        }

        // The builder receives the ids chosen in the filters window and the path of
        // Constructions.xml beside the add-in assembly.
        var builder = new GBXml2dBuilder(document, GetConstructionsFullPath(), spatialElementIds, elementTypeIds);
        builder.Build();
        new GenericXmlSerializer<GBXml2d>().Write(builder.GBXml, outputFullPath, Encoding.UTF8, GBXML_NAMESPACE);

        return Result.Succeeded;
    }

    private static string GetConstructionsFullPath()
    {
        var assemblyDirectoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        if (assemblyDirectoryName == null) throw new NullVariableException(nameof(assemblyDirectoryName));
        return Path.Combine(assemblyDirectoryName, "Constructions.xml");
    }

    private IDataStorageWrapper? FindDataStorage()
    {
        // The collector is disposed when the method returns. Only the first DataStorage whose
        // schema list contains the selection schema GUID is used; later ones are ignored.
        using var collector = document.NewFilteredElementCollector();
        collector.OfClass(typeof(DataStorage));
        return collector.OfType<IDataStorageWrapper>().FirstOrDefault(ds => ds.GetEntitySchemaGuids().Contains(SchemaManager.Schema.GUID));
    }

    private void StoreSelection(IDataStorageWrapper? dataStorage, IList<ElementId> spatialElementIds, IList<ElementId> elementTypeIds)
    {
        // A new DataStorage element is created only when none carrying the schema was found.
        dataStorage ??= document.NewDataStorage();
        // A fresh entity holding both id lists is written over the storage's existing one.
        var entity = document.NewEntity(SchemaManager.Schema.GUID);
        entity.Set<IList<ElementId>>(SchemaManager.FIELD_NAME_ROOM_IDS, spatialElementIds);
        entity.Set<IList<ElementId>>(SchemaManager.FIELD_NAME_ELEMENT_TYPE_IDS, elementTypeIds);
        dataStorage.SetEntity(entity);
    }

    private void WriteMappings(FiltersViewModel viewModel)
    {
        if (viewModel == null) throw new ArgumentNullException(nameof(viewModel));

        // The carpentry parameter is bound to its own categories plus walls; the composition
        // parameters are bound only to their own categories.
        var carpentryCategories = SharedParameters.GetCategories(SharedParameters.Carpentry).Append(BuiltInCategory.OST_Walls).ToList();
        var compositionCategories = SharedParameters.GetCategories(SharedParameters.Composition).ToList();

        var carpentryMappings = viewModel.CarpentryMappings.Where(m => m.IsChecked).ToList();
        var compositionMappings = viewModel.CompositionMappings.Where(m => m.IsChecked).ToList();

        // The parameters are created only when at least one mapping of that kind is checked. They
        // are created before the loops below, because GetParameter throws on any type that lacks
        // them.
        if (carpentryMappings.Count > 0)
        {
            document.CreateTypeSharedParameterIfNotExists(SharedParameters.Carpentry, carpentryCategories);
        }

        if (compositionMappings.Count > 0)
        {
            document.CreateTypeSharedParameterIfNotExists(SharedParameters.Composition, compositionCategories);
            document.CreateTypeSharedParameterIfNotExists(SharedParameters.WallLocation, compositionCategories);
            document.CreateTypeSharedParameterIfNotExists(SharedParameters.LayerIndex, compositionCategories);
            document.CreateTypeSharedParameterIfNotExists(SharedParameters.WallOffset, compositionCategories);
        }

        // Unchecked mappings are skipped, so their parameter values in the document stay
        // unchanged.
        foreach (var mapping in carpentryMappings)
        {
            var elementType = GetElementType(mapping);
            GetParameter(elementType, SharedParameters.Carpentry).Set(mapping.PleiadesName);
        }

        foreach (var mapping in compositionMappings)
        {
            var elementType = GetElementType(mapping);
            GetParameter(elementType, SharedParameters.Composition).Set(mapping.PleiadesName);
            GetParameter(elementType, SharedParameters.WallLocation).Set(mapping.CalculatedRevitWallLocationLine);
            GetParameter(elementType, SharedParameters.LayerIndex).Set(mapping.LayerIndex);
            GetParameter(elementType, SharedParameters.WallOffset).Set(mapping.WallOffset);
        }
    }

    private IElementWrapper GetElementType(MappingViewModel mapping)
    {
        // Throws NullVariableException when the mapping's RevitId no longer resolves to an
        // element.
        var elementType = document.GetElement(mapping.Mapping.RevitId);
        if (elementType is null) throw new NullVariableException(nameof(elementType));
        return elementType;
    }

    private static IParameterWrapper GetParameter(IElementWrapper elementType, Guid parameterGuid)
    {
        // Throws NullVariableException when the type has no parameter with this GUID, for example
        // when its category is not bound.
        var parameter = elementType.get_Parameter(parameterGuid);
        if (parameter is null) throw new NullVariableException(nameof(parameter));
        return parameter;
    }
}
