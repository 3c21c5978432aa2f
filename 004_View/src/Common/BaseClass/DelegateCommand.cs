using System;
using System.Windows.Input;

namespace View.Common.BaseClass
{
    /// <summary>
    /// Command over an Action and an optional can-execute Func, with no parameter.
    /// </summary>
    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute, Func<bool> canExecute = null)
            : base(_ => execute?.Invoke(), canExecute == null ? null : _ => canExecute())
        {
        }
    }

    /// <summary>
    /// Command with a parameter of type T (the CommandParameter of the binding); CanExecuteChanged
    /// follows CommandManager.RequerySuggested, so WPF re-queries on input events.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute?.Invoke((T)parameter);
        }
    }
}
