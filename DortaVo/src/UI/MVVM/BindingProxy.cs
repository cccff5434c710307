/*
 * A Freezable that holds one bindable Data value, so it can be declared as a resource and other
 * bindings can reach Data through it.
 */
using System.Windows;

namespace DortaVo.UI.MVVM
{
    public class BindingProxy : Freezable
    {
        /// <summary>
        /// Freezable requires this factory when it creates copies.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #region Data

        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

        #endregion
    }
}
