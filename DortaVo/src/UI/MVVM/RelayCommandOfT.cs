/*
 * An ICommand whose action and predicate take a T taken from the command parameter. CanExecute and
 * Execute check it in the same order: a T passes as is, null becomes default(T) when T allows
 * null, and anything else is used only when allowConversion is set and conversion succeeds.
 * Conversion uses ConvertFunc when it is set and Wololo.TryConvert otherwise.
 */
using System;
using System.Windows.Input;

namespace DortaVo.UI.MVVM
{
    public class RelayCommand<T> : ICommand
    {
        private readonly Func<T, bool> _canExecute = arg => true;
        private readonly Action<T> _execute;
        private readonly bool _allowConversion;
        private bool previousCanExecute;

        public RelayCommand(Action<T> execute, bool allowConversion = false)
        {
            _execute = execute;
            _allowConversion = allowConversion;
        }

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute, bool allowConversion = false) : this(execute, allowConversion)
        {
            _canExecute = canExecute;
        }

        #region ICommand Implementation

        public ConvertDelegate ConvertFunc
        {
            get;
            set;
        }

        /// <summary>
        /// When set, CanExecute returns true without running the predicate or raising
        /// CanExecuteChanged. Execute is unaffected, so a parameter it cannot use is still skipped.
        /// </summary>
        public bool DudeTrustMe
        {
            get;
            set;
        }

        public bool CanExecute(object parameter)
        {
            if (DudeTrustMe)
                return true;

            bool canExecute;
            if (parameter is T)
            {
                T arg = (T) parameter;
                canExecute = _canExecute(arg);
            }
            else
            {
                // default(T) == null holds only for reference and nullable types. For T = int, a
                // null parameter goes on to conversion or gives false. Example: T = int with
                // parameter "5" and allowConversion passes only if conversion succeeds and the
                // predicate accepts the result.
                if (default(T) == null && parameter == null)
                    canExecute = _canExecute(default(T));
                else if (_allowConversion)
                {
                    T tmpValue;
                    canExecute = TryConvertParameter(parameter, out tmpValue) && _canExecute(tmpValue);
                }
                else
                {
                    canExecute = false;
                }
            }

            // As in RelayCommand, the event fires only when the result changes, starting from
            // false.
            if (canExecute != previousCanExecute)
            {
                previousCanExecute = canExecute;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
            return canExecute;
        }

        public void Execute(object parameter)
        {
            if (parameter is T)
            {
                T arg = (T) parameter;
                _execute(arg);
                return;
            }

            // Null runs the action with default(T) for reference and nullable types, as in
            // CanExecute.
            if (default(T) == null && parameter == null)
            {
                _execute(default(T));
                return;
            }

            // Another parameter runs the action only if conversion is allowed and succeeds, as in
            // CanExecute. Otherwise the call does nothing.
            T value;
            if (_allowConversion && TryConvertParameter(parameter, out value))
                _execute(value);
        }

        private bool TryConvertParameter(object parameter, out T value) =>
            ConvertFunc == null ? Wololo.TryConvert(parameter, out value) : ConvertFunc(parameter, out value);

        public event EventHandler CanExecuteChanged;

        #endregion

        /// <summary>
        /// Shaped like a TryParse method: returns success and hands back the value through result.
        /// </summary>
        public delegate bool ConvertDelegate(object parameter, out T result);
    }
}
