/*
 * Shows a WPF dialog for choosing spatial elements and element types from a Revit document. The
 * view model created in the constructor serves as the DataContext, and the caller reads its
 * selections back after the dialog closes.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Windows;
using Brameria.Wpf;
using Brameria.Wrappers.Revit;

namespace Brameria;

public partial class FiltersWindow : Window, IFiltersWindow {

    public IEnumerable<ElementId> SpatialElementIds => ViewModel.RoomIds;

    /// <summary>
    /// Throws if DataContext was cleared, and the cast fails if another object type was assigned.
    /// </summary>
    public FiltersViewModel ViewModel => (FiltersViewModel)(DataContext
        ?? throw new Exceptions.NullMemberException(nameof(DataContext)));
    
    public IEnumerable<ElementId> ElementTypeIds => ViewModel.ElementTypeIds;

    public FiltersWindow(IDocumentWrapper document,
        IList<ElementId> selectedSpatialElementIds,
        IList<ElementId> selectedElementTypeIds,
        IntPtr mainWindowHandle) {
        if (document is null) throw new ArgumentNullException(nameof(document));
        // Loading the XAML comes before assigning DataContext.
        InitializeComponent();
        DataContext = new FiltersViewModel(document, selectedSpatialElementIds,
            selectedElementTypeIds, mainWindowHandle);
    }

    private void OkButton_OnClick(object sender, RoutedEventArgs e) {
        // On a window shown modally, setting DialogResult closes it and makes ShowDialog return
        // true.
        DialogResult = true;
    }

    public bool? ShowModalDialog(IntPtr mainWindowHandle) =>
        this.ShowDialog(mainWindowHandle);
}
