/*
 * Revit entry point for the XML import, declared with manual transaction and regeneration modes.
 * Execute passes InternalExecute to CommandUtils.Execute, which receives the command's result.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Brameria.Wrappers.Revit;

namespace Brameria.ImportXml
{
	[Transaction(TransactionMode.Manual)]
	[Regeneration(RegenerationOption.Manual)]
	internal class ImportXmlDllExternalCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
		{
			return CommandUtils.Execute(InternalExecute, externalCommandData, ref message, elements);
		}

		/// <summary>
		/// Builds a new command and factory on each run, so nothing carries over between
		/// invocations.
		/// </summary>
		private static Result InternalExecute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
		{
			var importXmlCommand = new ImportXmlCommand(new ExternalCommandDataWrapper(externalCommandData), new ImportXmlCommandFactory());
			return importXmlCommand.ExecuteFromResultsFolder();
		}
	}
}
