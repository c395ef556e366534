/*
 * Wraps a project location, converts between model points and project positions, and exposes its
 * site location as a wrapper.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public class ProjectLocationWrapper : ElementWrapper, IProjectLocationWrapper {
    public ProjectLocation ProjectLocation { get; }

    public ProjectLocationWrapper(ProjectLocation projectLocation) : base(projectLocation) {
        ProjectLocation = projectLocation ?? throw new ArgumentNullException(nameof(projectLocation));
    }

    public void SetProjectPosition(XYZ point, ProjectPosition position) {
        // Checking here makes the exception name this method's own parameters before Revit is ever
        // called.
        if (point == null) {
            throw new ArgumentNullException(nameof(point));
        }

        if (position == null) {
            throw new ArgumentNullException(nameof(position));
        }

        ProjectLocation.SetProjectPosition(point, position);
    }

    public ProjectPosition GetProjectPosition(XYZ point) {
        if (point == null) {
            throw new ArgumentNullException(nameof(point));
        }

        return ProjectLocation.GetProjectPosition(point);
    }

    public ISiteLocationWrapper GetSiteLocation() {
        // A new SiteLocationWrapper is built on every call.
        return new SiteLocationWrapper(ProjectLocation.GetSiteLocation());
    }
}
