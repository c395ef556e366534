/*
 * Category members: id, name, line color, material, and visibility read or set per view.
 */
using Autodesk.Revit.DB;

namespace Brameria.Wrappers.Revit;

public interface ICategoryWrapper
{
    ElementId Id { get; }
    Color LineColor { get; set; }
    string Name { get; }
    IMaterialWrapper Material { get; set; }
    bool get_Visible(IViewWrapper view);
    void set_Visible(IViewWrapper view, bool visible);
}
