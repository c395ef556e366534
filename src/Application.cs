/*
 * Registers a Revit add-in that builds one ribbon tab with three panels. Each panel holds two push
 * buttons, and every button uses ProjectOnlyAvailability as its availability class. The static
 * constructor runs once per load and installs the unit-conversion wrapper into GBXmlUtils.
 * OnStartup installs the unit-id wrapper before it creates any ribbon item. The tab has to exist
 * before any panel is created, because every panel names it through TAB_NAME.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Shared.Wrappers.Revit;

namespace Brameria
{
	public class Application : IExternalApplication
	{
		/// <summary>
		/// Built in the static constructor from the assembly version, so the tab label changes with
		/// each major or minor release.
		/// </summary>
		private static readonly string TAB_NAME;

		static Application()
		{
            System.Version? assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            TAB_NAME = $"Pleiades {assemblyVersion?.Major}.{assemblyVersion?.Minor}";
            GBXmlUtils.UnitUtils = new UnitUtilsWrapper();
		}

		public Result OnStartup(UIControlledApplication application)
		{
			// Set before the ribbon is built, so GBXmlUtils has its unit ids before any button's
			// command can run.
			GBXmlUtils.UnitTypeId = new UnitTypeIdWrapper();
			CreateRibbonTab(application);
			return Result.Succeeded;
		}

		private static void CreateRibbonTab(UIControlledApplication application)
		{
			if (application == null)
			{
				throw new ArgumentNullException("application");
			}
			// The tab is created first because the three panel methods below attach to it by
			// TAB_NAME.
			application.CreateRibbonTab(TAB_NAME);
            // Panels appear on the tab in the order they are created here: library, export, then
            // import.
            CreateLibraryPanel(application);
			CreateExportModelerPanel(application);
            CreateImportPanel(application);
        }

		private static void CreateExportModelerPanel(UIControlledApplication application)
		{
			if (application == null)
			{
				throw new ArgumentNullException("application");
			}
            RibbonPanel item = application.CreateRibbonPanel(TAB_NAME, "Vers Pleiades Modeleur");
			PushButtonData pushButtonData = UIUtils.CreatePushButton<ExportGBXml2dExternalCommand, ProjectOnlyAvailability>("Exporter fichier", null);
            item.AddItem(pushButtonData);
			// The "\n" splits the button label across two lines on the ribbon.
			PushButtonData pushButtonData2 = UIUtils.CreatePushButton<ExportGBXml2dPleiadesModelerExternalCommand, ProjectOnlyAvailability>("Ouvrir avec\nle modeleur", null);
            item.AddItem(pushButtonData2);
		}

		private static void CreateImportPanel(UIControlledApplication application) {
			if (application == null) {
			    throw new ArgumentNullException("application");
			}
	        RibbonPanel item = application.CreateRibbonPanel(TAB_NAME, "Import résultats déperditions");
		    PushButtonData pushButtonData = UIUtils.CreatePushButton<ImportXml.ImportXmlExternalCommand, ProjectOnlyAvailability>("Depuis fichier", null);
	        item.AddItem(pushButtonData);
		    // As above, "\n" puts the label on two lines.
		    PushButtonData pushButtonData2 = UIUtils.CreatePushButton<ImportXml.ImportXmlDllExternalCommand, ProjectOnlyAvailability>("Depuis dossier\nrésultats", null);
	        item.AddItem(pushButtonData2);
        }
		
        private static void CreateLibraryPanel(UIControlledApplication application)
		{
			if (application == null)
			{
				throw new ArgumentNullException(nameof(application));
			}
			RibbonPanel item = application.CreateRibbonPanel(TAB_NAME, "Bibliothèque Pleiades");
            PushButtonData pushButtonData = UIUtils.CreatePushButton<WallFloorRoofLibraryExternalCommand, ProjectOnlyAvailability>("Compositions", null);
			item.AddItem(pushButtonData);
            PushButtonData pushButtonData2 = UIUtils.CreatePushButton<CarpentryLibraryExternalCommand, ProjectOnlyAvailability>("Menuiseries", null);
            item.AddItem(pushButtonData2);
        }

		/// <summary>
		/// Nothing was allocated at startup that needs releasing, so shutdown simply reports
		/// success.
		/// </summary>
		public Result OnShutdown(UIControlledApplication application)
		{
			return Result.Succeeded;
		}
	}
}
