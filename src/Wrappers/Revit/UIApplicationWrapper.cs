/*
 * Wraps the Revit UI application; the active document is captured once at construction, so later
 * document switches are not reflected, while Application is rewrapped on every read.
 */
using System;
using Autodesk.Revit.UI;

namespace Brameria.Wrappers.Revit;

public class UIApplicationWrapper : IUIApplicationWrapper
{
    public UIApplication UIApplication { get; }

    public IUIDocumentWrapper? ActiveUIDocument { get; }

    public IApplicationWrapper Application => new ApplicationWrapper(UIApplication.Application);

    /// <summary>
    /// Can serve as the owner handle for WindowExtensions.ShowDialog.
    /// </summary>
    public IntPtr MainWindowHandle => UIApplication.MainWindowHandle;

    public UIApplicationWrapper(UIApplication application)
    {
        UIApplication = application ?? throw new ArgumentNullException(nameof(application));
        ActiveUIDocument = application.ActiveUIDocument == null ? null : new UIDocumentWrapper(application.ActiveUIDocument);
    }
}
