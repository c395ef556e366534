/*
 * Command that switches every given mapping row to manual mode and sets the same wall location
 * line on each. CanExecute is always true, so the event accessors drop subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Brameria;
public class SelectAllByTypeCommand : ICommand
{
    private readonly IEnumerable<MappingViewModel> viewModels;
    private readonly string WallLocation;

    public event EventHandler CanExecuteChanged
    {
        add
        {
            // Ignored since we always return true in CanExecute
        }
        remove
        {
            // Ignored since we always return true in CanExecute
        }
    }

    public SelectAllByTypeCommand(IEnumerable<MappingViewModel> viewModels, string wallLocation)
    {
        this.viewModels = viewModels ?? throw new ArgumentNullException(nameof(viewModels));
        WallLocation = wallLocation;
    }

    protected void SelectValue(string wallLocationLine)
    {
        foreach (var item in viewModels)
        {
            // The name is cleared first so IsReadOnlyMode is false before the location is set.
            // With "Layer", each row then selects its middle layer.
            item.PleiadesName = "";
            item.RevitWallLocationLine = wallLocationLine;
        }
    }

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        SelectValue(WallLocation);
    }
}
