/*
 * An ICommand that runs a parameterless action, gated by a predicate that defaults to always true;
 * the command parameter is ignored.
 */
using System;
using System.Windows.Input;

namespace DortaVo.UI.MVVM
{
    public class RelayCommand : ICommand
    {
        private readonly Func<bool> _canExecute = () => true;
        private readonly Action _execute;
        private bool previousCanExecute;

        public RelayCommand(Action execute)
        {
            _execute = execute;
        }

        public RelayCommand(Action execute, Func<bool> canExecute) : this(execute)
        {
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            bool canExecute = _canExecute();

            // previousCanExecute starts false, so the first true result raises CanExecuteChanged,
            // and later results raise it only when they change.
            if (canExecute != previousCanExecute)
            {
                previousCanExecute = canExecute;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }

            return canExecute;
        }

        public void Execute(object parameter)
        {
            _execute();
        }

        public event EventHandler CanExecuteChanged;
    }
}
