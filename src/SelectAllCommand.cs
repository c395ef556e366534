/*
 * Command that checks every item through the base class's SelectUnselect(true).
 */
using Brameria.Wpf;
using System;
using System.Collections.Generic;

namespace Brameria;
internal class SelectAllCommand : SelectCommand
{
    private readonly IEnumerable<CheckBoxItemViewModel> items;

    public SelectAllCommand(IEnumerable<CheckBoxItemViewModel> items) : base(items)
    {
        this.items = items ?? throw new ArgumentNullException(nameof(items));
    }

    public override void Execute(object parameter)
    {
        SelectUnselect(true);
    }
}
