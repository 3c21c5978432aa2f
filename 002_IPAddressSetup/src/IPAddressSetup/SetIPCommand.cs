/*
 * ICommand tied to a MainWindowViewModel; its CanExecute returns true and its Execute does
 * nothing.
 */
namespace IPAddressSetup
{
    using System;
    using System.Windows.Input;

    public class SetIPCommand : ICommand
    {
        private MainWindowViewModel m_vm;

        public SetIPCommand(MainWindowViewModel vm)
        {
            m_vm = vm;
        }

        /// <summary>
        /// Subscriptions go to CommandManager.RequerySuggested, so WPF re-queries CanExecute on its
        /// own input and focus events.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }
        public void Execute(object parameter)
        {
        }
    }
}
