using System;
using System.Windows.Input;

namespace TordeRa.Common
{
    /// <summary>
    /// A command that hands its parameter, typed as T, to the given delegates. It can execute only
    /// when the parameter is a T, so every binding sets CommandParameter.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => parameter is T param && _canExecute(param);

        public void Execute(object parameter) => _execute((T)parameter);
    }
}
