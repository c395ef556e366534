/*
 * UI application giving access to the active UI document, the application and the main window
 * handle.
 */
using System;

namespace Brameria.Wrappers.Revit
{
    public interface IUIApplicationWrapper
    {
        IUIDocumentWrapper ActiveUIDocument { get; }
        IApplicationWrapper Application { get; }
        IntPtr MainWindowHandle { get; }
    }
}
