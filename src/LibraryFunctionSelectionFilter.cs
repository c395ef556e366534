/*
 * Decides which elements the pick prompt in LibraryCommand accepts: elements of the given
 * categories, plus curtain walls when enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Brameria.Wrappers.Revit;

namespace Brameria;

internal class LibraryFunctionSelectionFilter : ISelectionFilter, ISelectionFilterWrapper
{
	private readonly bool allowCurtainWalls;

	private readonly IEnumerable<ElementId> categories;

	public LibraryFunctionSelectionFilter(IEnumerable<BuiltInCategory> categories, bool allowCurtainWalls = false)
	{
		// This query is deferred, so each Contains call rebuilds the ElementIds.
		this.categories = categories.Select(c => new ElementId(c));
		this.allowCurtainWalls = allowCurtainWalls;
	}

	public bool AllowElement(Element element)
	{
		return AllowElement(element.CreateWrapper());
	}

	public bool AllowReference(Reference reference, XYZ position)
	{
		// Rejecting every reference limits picking to whole elements.
		return false;
	}

	public bool AllowElement(IElementWrapper element)
	{
		if (element is null) throw new ArgumentNullException(nameof(element));

		// Curtain walls pass whatever their category.
		if (allowCurtainWalls && element is IWallWrapper { WallType: { Kind: WallKind.Curtain } }) return true;

		return element.Category is not null && categories.Contains(element.Category.Id);
	}
}
