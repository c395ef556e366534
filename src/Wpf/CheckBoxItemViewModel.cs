/*
 * Base view model for a checkable list item that starts checked and raises a change notification
 * only when IsChecked actually changes.
 */
namespace Brameria.Wpf
{
    public abstract class CheckBoxItemViewModel : NotifyPropertyChangedBase
    {
        public bool IsChecked
        {
            get => isChecked;
            set
            {
                if (value == isChecked) return;
                isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        private bool isChecked = true;
    }
}
