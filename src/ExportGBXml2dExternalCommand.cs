/*
 * Revit entry point that hands InternalExecute to CommandUtils.Execute. InternalExecute wraps the
 * command data, builds ExportGBXml2dCommand with its factory and returns the Result of its
 * argument-free Execute, which leaves the output location to that command.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Brameria.ExportGBXml2d;
using Brameria.Wrappers.Revit;

namespace Brameria
{
	[Transaction(TransactionMode.Manual)]
	[Regeneration(RegenerationOption.Manual)]
	internal class ExportGBXml2dExternalCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
		{
			return CommandUtils.Execute(InternalExecute, externalCommandData, ref message, elements);
		}

		private static Result InternalExecute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
		{
			var exportCommand = new ExportGBXml2dCommand(new ExternalCommandDataWrapper(externalCommandData), new ExportGBXml2dCommandFactory());
			return exportCommand.Execute();
		}
	}
}
