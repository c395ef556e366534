/*
 * Base for commands that set IsChecked on every item of a shared enumerable. The enumerable is
 * kept by reference and enumerated on each run, so items added to a live collection are included.
 * Subclasses choose the value in Execute, and CanExecute is always true.
 */
using Brameria.Wpf;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Brameria;
internal abstract class SelectCommand : ICommand
{
    private readonly IEnumerable<CheckBoxItemViewModel> viewModels;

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

    protected SelectCommand(IEnumerable<CheckBoxItemViewModel> viewModels)
    {
        this.viewModels = viewModels ?? throw new ArgumentNullException(nameof(viewModels));
    }

    protected void SelectUnselect(bool value)
    {
        foreach (var item in viewModels)
        {
            item.IsChecked = value;
        }
    }

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public abstract void Execute(object parameter);
}
