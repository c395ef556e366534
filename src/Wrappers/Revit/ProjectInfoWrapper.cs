/*
 * Wraps the project information element and keeps its typed reference beside the base wrapper.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

internal class ProjectInfoWrapper : ElementWrapper, IProjectInfoWrapper {
    public ProjectInfo ProjectInfo { get; }

    public ProjectInfoWrapper(ProjectInfo projectInfo) : base(projectInfo) {
        ProjectInfo = projectInfo;
    }
}
