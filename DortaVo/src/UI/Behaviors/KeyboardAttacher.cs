/*
 * Adds attached KeyUpCommand and KeyDownCommand properties that run an ICommand when a
 * FrameworkElement raises the matching key event. Setting a non-null command subscribes one shared
 * static handler to the element. That handler reads the current command from the element at event
 * time, so later command changes take effect without resubscribing.
 */
using System.Windows;
using System.Windows.Input;

namespace DortaVo.UI.Behaviors
{
    /// <summary>
    /// WPF does't have KeyUp Command
    /// https://stackoverflow.com/a/54292222
    /// </summary>
    public static class KeyboardAttacher
    {
        #region Keyboard Commands

        /// <summary>
        /// The change callback does the event wiring, so the command only works when set through
        /// this attached property.
        /// </summary>
        public static readonly DependencyProperty KeyUpCommandProperty =
            DependencyProperty.RegisterAttached("KeyUpCommand", typeof(ICommand), typeof(KeyboardAttacher),
                new PropertyMetadata(null, OnKeyUpChangedCallback));

        private static void OnKeyUpChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Removing and then adding the handler keeps exactly one subscription when the command
            // is set several times. Setting it back to null leaves the handler attached, and the
            // handler then does nothing.
            if (GetKeyUpCommand(d) != null && d is FrameworkElement element)
            {
                element.KeyUp -= FrameworkElementOnKeyUp;
                element.KeyUp += FrameworkElementOnKeyUp;
            }
        }
        private static void FrameworkElementOnKeyUp(object sender, KeyEventArgs e)
        {
            if (!(sender is FrameworkElement element)) return;
            var command = GetKeyUpCommand(element);

            // The KeyEventArgs is passed as the parameter to both CanExecute and Execute, so a
            // command can inspect the key and mark it handled.
            if (command == null || !command.CanExecute(e))
                return;

            command.Execute(e);
        }
        public static void SetKeyUpCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(KeyUpCommandProperty, value);
        }
        public static ICommand GetKeyUpCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(KeyUpCommandProperty);
        }
        #endregion
        /// <summary>
        /// Mirror of the KeyUp registration for KeyDown, with its own callback and handler.
        /// </summary>
        public static readonly DependencyProperty KeyDownCommandProperty =
            DependencyProperty.RegisterAttached("KeyDownCommand", typeof(ICommand), typeof(KeyboardAttacher),
                new PropertyMetadata(null, OnKeyDownCommandChanged));
        public static void SetKeyDownCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(KeyDownCommandProperty, value);
        }

        public static ICommand GetKeyDownCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(KeyDownCommandProperty);
        }

        public static void OnKeyDownCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (GetKeyDownCommand(d) != null && d is FrameworkElement element)
            {
                element.KeyDown -= FrameworkElementOnKeyDown;
                element.KeyDown += FrameworkElementOnKeyDown;
            }
        }

        private static void FrameworkElementOnKeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is FrameworkElement element)) return;
            var command = GetKeyDownCommand(element);

            if (command == null || !command.CanExecute(e))
                return;

            command.Execute(e);
        }
    }
}
