/*
 * Project location that converts between a model point and its project position, and gives access
 * to the site location.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit
{
    public interface IProjectLocationWrapper : IElementWrapper
    {
        void SetProjectPosition(XYZ point, ProjectPosition position);
        ProjectPosition GetProjectPosition(XYZ point);
        ISiteLocationWrapper GetSiteLocation();
    }
}
