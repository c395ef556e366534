/*
 * ICommand that forwards Execute to a required delegate and asks an optional predicate for
 * CanExecute, with its change event tied to WPF's CommandManager.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace Brameria.Wpf
{
    public class RelayCommand : ICommand
    {
        private readonly Predicate<object> canExecute;
        private readonly Action<object> execute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            return canExecute == null || canExecute(parameter);
        }

        public event EventHandler? CanExecuteChanged
        {
            // Handlers are attached to CommandManager.RequerySuggested, so this class never raises
            // the event itself; WPF raises it on input and focus changes and bound controls then
            // re-query CanExecute.
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public void Execute(object? parameter)
        {
            execute?.Invoke(parameter);
        }
    }
}
