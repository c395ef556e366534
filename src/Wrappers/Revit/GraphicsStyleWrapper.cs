/*
 * Wraps a Revit graphics style and exposes its style type, read live, and its category as a new
 * CategoryWrapper on each read.
 */
namespace Brameria.Wrappers.Revit;

internal class GraphicsStyleWrapper : ElementWrapper, IGraphicsStyleWrapper {
    public Autodesk.Revit.DB.GraphicsStyle GraphicsStyle { get; }

    public ICategoryWrapper GraphicsStyleCategory => new CategoryWrapper(GraphicsStyle.GraphicsStyleCategory);

    public Autodesk.Revit.DB.GraphicsStyleType GraphicsStyleType => GraphicsStyle.GraphicsStyleType;

    public GraphicsStyleWrapper(Autodesk.Revit.DB.GraphicsStyle graphicsStyle) : base(graphicsStyle) {
        // This check runs only after the base constructor has already received the argument.
        if (graphicsStyle == null) {
            throw new ArgumentNullException(nameof(graphicsStyle));
        }

        GraphicsStyle = graphicsStyle;
    }
}
