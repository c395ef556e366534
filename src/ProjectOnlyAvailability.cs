/*
 * Enables a command only when a document is open in the UI and that document is not a family
 * document.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Brameria;

internal class ProjectOnlyAvailability : IExternalCommandAvailability
{
	public bool IsCommandAvailable(
		UIApplication applicationData,
		CategorySet selectedCategories)
	{
		if (applicationData.ActiveUIDocument == null)
		{
			return false;
		}

		else
		{
			// Do not allow execution in the family editor.

			var document = applicationData.ActiveUIDocument.Document;

			return !document.IsFamilyDocument;
		}
	}
}
