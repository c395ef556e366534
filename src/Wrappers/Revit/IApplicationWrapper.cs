/*
 * Revit application members the add-in uses: identity and version strings, the shared parameter
 * file, new category sets and thickness checks.
 */
namespace Brameria.Wrappers.Revit;

public interface IApplicationWrapper
{
    string Username { get; }
    string LoginUserId { get; }
    string VersionName { get; }
    string VersionNumber { get; }
    string VersionBuild { get; }
    string SharedParametersFilename { get; set; }
    IDefinitionFileWrapper OpenSharedParameterFile();
    ICategorySetWrapper NewCategorySetWrapper();
    bool IsValidThickness(double thickness);
}
