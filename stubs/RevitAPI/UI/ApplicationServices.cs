// Stand-in for Autodesk Revit's API: a plain in-memory replacement, not Autodesk's code.

using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        public string Username { get; set; } = Environment.UserName;
        public string LoginUserId { get; set; } = "";
        public string VersionName { get; set; } = "Autodesk Revit 2025";
        public string VersionNumber { get; set; } = "2025";
        public string VersionBuild { get; set; } = "25.0.0.0";
        public string SharedParametersFilename { get; set; } = "";
        public double ShortCurveTolerance => 1.0 / 256;
        public Creation.Application Create { get; } = new Creation.Application();

        public bool IsValidThickness(double thickness) => thickness > ShortCurveTolerance && thickness <= 30000;

        public DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrEmpty(SharedParametersFilename)) return null;
            var filename = File.Exists(SharedParametersFilename) ? SharedParametersFilename : SharedParametersFilename.Replace('\\', '/');
            return File.Exists(filename) ? DefinitionFile.Read(filename) : null;
        }
    }
}

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        internal Application() { }
        public CategorySet NewCategorySet() => new CategorySet();
        public TypeBinding NewTypeBinding(CategorySet categorySet) => new TypeBinding(categorySet);
        public InstanceBinding NewInstanceBinding(CategorySet categorySet) => new InstanceBinding(categorySet);
    }
}
