/*
 * Supplies PropertyChanged and a protected raiser that derived view models call with the name of
 * each changed property.
 */
using System.ComponentModel;

namespace Brameria;

public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
