/*
 * ICommand that delegates to a supplied action and is optionally gated by a predicate.
 */
using System;
using System.Windows.Input;

namespace Client.Common.ViewModel
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            // The parameterless action is wrapped so that both constructors store one
            // Action<object>; the command parameter is ignored on this path.
            _execute = parameter => execute();
            _canExecute = canExecute;
        }

        public RelayCommand(Action<object> execute)
        {
            // No predicate is stored here, so CanExecute returns true.
            _execute = execute;
        }

        /// <summary>
        /// 由CommandManager.InvalidateRequerySuggested触发重新查询
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // WPF's CommandManager raises RequerySuggested on input and focus changes, so bound
            // controls re-query CanExecute without this class raising anything.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute(parameter);
    }
}
