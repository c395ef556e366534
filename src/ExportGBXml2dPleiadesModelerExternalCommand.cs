/*
 * Exports the active document with ExportGBXml2dCommand to an XML file under the temp folder, then
 * starts PleiadesMod.exe on it. PleiadesUtils.ThrowIfNotInstalled runs before anything is written,
 * and any export result other than Succeeded is returned without starting the program.
 */
using System.Diagnostics;
using System.IO;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Brameria.ExportGBXml2d;
using Brameria.Wrappers.Revit;

namespace Brameria
{
	[Transaction(TransactionMode.Manual)]
	[Regeneration(RegenerationOption.Manual)]
	internal class ExportGBXml2dPleiadesModelerExternalCommand : IExternalCommand
	{
		public Result Execute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
		{
			return CommandUtils.Execute(InternalExecute, externalCommandData, ref message, elements);
		}

		private static Result InternalExecute(ExternalCommandData externalCommandData, ref string message, ElementSet elements)
		{
			PleiadesUtils.ThrowIfNotInstalled();

			var document = externalCommandData.Application.ActiveUIDocument.Document;
			var outputDirectoryName = Path.Combine(Path.GetTempPath(), "Pleiades");
			Directory.CreateDirectory(outputDirectoryName);
			// Named after the title without its extension, so "Projet exemple.rvt" becomes "Projet
			// exemple.xml" in the Pleiades subfolder.
			var outputFullPath = Path.Combine(outputDirectoryName, Path.GetFileNameWithoutExtension(document.Title) + ".xml");

			var exportCommand = new ExportGBXml2dCommand(new ExternalCommandDataWrapper(externalCommandData), new ExportGBXml2dCommandFactory());
			var result = exportCommand.Execute(outputFullPath);
			if (result != Result.Succeeded) return result;

			var executableFullPath = Path.Combine(PleiadesUtils.GetExecutableDirectoryName(), "PleiadesMod.exe");
			// The quotes keep a path with spaces as one argument; the handle is disposed at once,
			// so the command does not wait for the program.
			Process.Start(new ProcessStartInfo(executableFullPath, $"\"{outputFullPath}\"") { UseShellExecute = false })?.Dispose();
			return Result.Succeeded;
		}
	}
}
