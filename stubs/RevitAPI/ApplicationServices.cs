// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string Username { get; set; } = Environment.UserName;
        public string LoginUserId { get; set; } = "";
        /// <summary>
        /// These are fixed here, whereas Revit reports the running installation's version name,
        /// number and build.
        /// </summary>
        public string VersionName { get; set; } = "Autodesk Revit 2025";
        public string VersionNumber { get; set; } = "2025";
        public string VersionBuild { get; set; } = "25.0.0.0";
        public string SharedParametersFilename { get; set; } = "";
        public double ShortCurveTolerance => Line.ShortCurveTolerance;

        public bool IsValidThickness(double thickness) => thickness > ShortCurveTolerance && thickness <= 30000;

        public DefinitionFile OpenSharedParameterFile()
        {
            return File.Exists(SharedParametersFilename) ? DefinitionFile.Read(SharedParametersFilename) : null;
        }
    }
}
