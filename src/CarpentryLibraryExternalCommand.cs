/*
 * Runs the carpentry library command through CommandUtils.Execute, which maps exceptions to Result
 * values. It builds a LibraryCommand from the wrapped command data, the carpentry selection
 * function and the carpentry shared parameters. Manual transaction mode means the command opens
 * its own transactions.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Brameria.Wrappers.Revit;

namespace Brameria
{
	[Transaction(TransactionMode.Manual)]
	[Regeneration(RegenerationOption.Manual)]
	internal class CarpentryLibraryExternalCommand : IExternalCommand
    {
		public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
		{
			return CommandUtils.Execute(InternalExecute, externalCommandData, ref message, elements);
		}

		private static Result InternalExecute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
		{
            // Library.SelectCarpentry is cast to LibraryFunction so it can be passed as the
            // selection delegate.
            LibraryCommand libraryCommand = new LibraryCommand(new ExternalCommandDataWrapper(externalCommandData), (LibraryFunction)Library.SelectCarpentry, SharedParameters.Carpentry, true);
			return libraryCommand.Execute();
		}
    }
}
