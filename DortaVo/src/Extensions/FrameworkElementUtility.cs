using System.ComponentModel;
using System.Windows;

namespace DortaVo.Extensions
{
    public static class FrameworkElementUtility
    {
        /// <summary>
        /// True only inside the XAML designer.
        /// </summary>
        public static bool IsDesignMode() => IsDesignMode(new DependencyObject());

        public static bool IsDesignMode(this DependencyObject element) => DesignerProperties.GetIsInDesignMode(element);
    }
}
