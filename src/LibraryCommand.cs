/*
 * Assigns an identifier to element types through an external library delegate, handling one
 * element per loop pass. Execute first reuses the current Revit selection, then keeps prompting
 * for picks until the user cancels. Each pass runs in its own transaction: it creates the shared
 * parameter on the first pass, calls the delegate with the type's current value and writes back
 * the returned tag. Filter and parameter categories both come from parameterGuid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Brameria.Exceptions;
using Brameria.Wrappers.Revit;

namespace Brameria;

internal class LibraryCommand
{
	private readonly bool allowCurtainWalls;
	private readonly IDocumentWrapper document;

	private readonly IExternalCommandDataWrapper? externalCommandData;

	private readonly Delegate libraryFunction;
	private readonly Guid parameterGuid;
	private readonly IUIDocumentWrapper uiDocument;

	/// <summary>
	/// Throws NullMemberException when no document is active; uiDocument and document are captured
	/// here and reused for every pick.
	/// </summary>
	public LibraryCommand(IExternalCommandDataWrapper? externalCommandData, Delegate libraryFunction, Guid parameterGuid, bool allowCurtainWalls = false)
	{
		this.externalCommandData = externalCommandData;
		this.libraryFunction = libraryFunction ?? throw new ArgumentNullException(nameof(libraryFunction));

		if (externalCommandData.UIApplication.ActiveUIDocument is null)
			throw new NullMemberException(nameof(externalCommandData.UIApplication.ActiveUIDocument));
		uiDocument = externalCommandData.UIApplication.ActiveUIDocument;
		document = uiDocument.Document;

		this.parameterGuid = parameterGuid;
		this.allowCurtainWalls = allowCurtainWalls;
	}

	public Result Execute()
	{
		if (externalCommandData is null) throw new NullMemberException(nameof(externalCommandData));

		PleiadesUtils.ThrowIfNotInstalled();

		var categories = SharedParameters.GetCategories(parameterGuid);
		// Walls are added only to the set used to create the parameter, while the filter gets the
		// original categories plus its curtain-wall flag.
		var selectionCategories = new HashSet<BuiltInCategory>(categories);

		if (allowCurtainWalls) selectionCategories.Add(BuiltInCategory.OST_Walls);

		// Stays null until the first transaction creates the shared parameter, so creation runs
		// once per Execute.
		bool? createSharedParameter = null;

		var firstSelect = true;

		var selectionFilter = new LibraryFunctionSelectionFilter(categories, allowCurtainWalls);
		while (true)
		{
			IElementWrapper? element = null;

			// Only the first pass reads the existing selection, taking the first selected element
			// the filter accepts; later passes always prompt.
			if (firstSelect)
			{
				if (externalCommandData.UIApplication.ActiveUIDocument is null)
					throw new NullMemberException(nameof(externalCommandData.UIApplication.ActiveUIDocument));

				var elementIds = externalCommandData.UIApplication.ActiveUIDocument.Selection.GetElementIds();
				if (elementIds is not null && elementIds.Count > 0)
					element = elementIds.Select(i => document.GetElement(i)).FirstOrDefault(e => selectionFilter.AllowElement(e));
				firstSelect = false;
			}

			if (element is null)
			{
				Reference? reference;
				try
				{
					reference = uiDocument.Selection.PickObject(ObjectType.Element, selectionFilter);
				}
				catch (Autodesk.Revit.Exceptions.OperationCanceledException)
				{
					// Cancelling the pick is the normal way out of the loop.
					return Result.Succeeded;
				}

				if (reference is null) throw new NullVariableException(nameof(reference));

				element = document.GetElement(reference);
			}

			if (element is null) throw new NullVariableException(nameof(element));

			var elementType = (IElementTypeWrapper?)document.GetElement(element.GetTypeId());
			if (elementType is null) throw new NullVariableException(nameof(elementType));

			// Disposed at the end of each pass, so an exception before Commit leaves that pass
			// uncommitted.
			using var transaction = document.NewTransaction("Mets à jour l'identifiant Pleiades");
			var transactionStatus = transaction.Start();
			if (transactionStatus != TransactionStatus.Started) throw new TransactionCannotStartException(transactionStatus);

			if (createSharedParameter is null)
			{
				document.CreateTypeSharedParameterIfNotExists(parameterGuid, selectionCategories);
				createSharedParameter = true;
			}

			var idParameter = elementType.get_Parameter(parameterGuid);
			PleiadesUtils.SetDelphiApplicationHandle(externalCommandData.UIApplication.MainWindowHandle);

			// Remains empty when the delegate is neither LibraryFunction nor LibraryFunctionCompo,
			// and then an empty tag is written.
			var outputParameterTag = "";
			if (libraryFunction is LibraryFunction carpentryFunction)
			{
				// A missing parameter sends null as the current value, and the null check on
				// idParameter comes only after the call.
				carpentryFunction(idParameter?.AsString(), out outputParameterTag);
			}
			else if (libraryFunction is LibraryFunctionCompo compositionFunction)
			{
				var wallLocationLine = 0;
				var layerCount = 0;
				var layers = IntPtr.Zero;
				var thicknesses = IntPtr.Zero;
				compositionFunction
					(
						idParameter?.AsString(),
						out outputParameterTag,
						out wallLocationLine,
						out layerCount,
						out layers,
						out thicknesses
					);
			}

			if (idParameter is null) throw new NullVariableException(nameof(idParameter));
			idParameter.Set(outputParameterTag);
			transaction.Commit();
		}
	}
}
