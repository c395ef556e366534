/*
 * Command that calls the base SelectUnselect with false on the items it was given.
 */
using Brameria.Wpf;
using System.Collections.Generic;

namespace Brameria;
internal class UnselectAllCommand : SelectCommand
{
    public UnselectAllCommand(IEnumerable<CheckBoxItemViewModel> items) : base(items)
    {
    }

    public override void Execute(object parameter)
    {
        SelectUnselect(false);
    }
}
