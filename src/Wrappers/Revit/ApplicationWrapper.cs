/*
 * Forwards Revit application properties and calls to the wrapped Application, and returns wrapper
 * types instead of API types. The constructor rejects a null application.
 */
namespace Brameria.Wrappers.Revit;

public class ApplicationWrapper : IApplicationWrapper
{
    public Autodesk.Revit.ApplicationServices.Application Application { get; }

    public string Username => Application.Username;

    public string LoginUserId => Application.LoginUserId;

    public string VersionName => Application.VersionName;

    public string VersionNumber => Application.VersionNumber;

    public string VersionBuild => Application.VersionBuild;

    /// <summary>
    /// Setting this changes which shared parameter file OpenSharedParameterFile opens.
    /// </summary>
    public string SharedParametersFilename
    {
        get => Application.SharedParametersFilename;
        set => Application.SharedParametersFilename = value;
    }

    public ApplicationWrapper(Autodesk.Revit.ApplicationServices.Application application)
    {
        Application = application ?? throw new ArgumentNullException(nameof(application));
    }

    public IDefinitionFileWrapper? OpenSharedParameterFile()
    {
        var definitionFile = Application.OpenSharedParameterFile();

        // A null result from Revit is returned as null instead of being wrapped.
        return definitionFile == null ? null : new DefinitionFileWrapper(definitionFile);
    }

    /// <summary>
    /// Creates a new empty category set wrapper that does not depend on the wrapped application.
    /// </summary>
    public ICategorySetWrapper NewCategorySetWrapper() => new CategorySetWrapper();

    public bool IsValidThickness(double thickness) => Application.IsValidThickness(thickness);
}
