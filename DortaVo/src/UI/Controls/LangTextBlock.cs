using System;
using System.Windows;
using System.Windows.Controls;
using DortaVo.Extensions;

namespace DortaVo.UI.Controls
{
    public abstract class LangTextBlock : TextBlock
    {
        /// <summary>
        /// The text is set once here; later language changes update it only while AutoUpdate is
        /// true, and RefreshText updates it on demand. Only a loaded control listens to
        /// Lang.LangChanged, so the static event keeps no discarded control alive; a change
        /// missed while unloaded is caught up on the next load.
        /// </summary>
        protected LangTextBlock()
        {
            Text = _getText();
            Loaded += (sender, args) =>
            {
                Lang.LangChanged -= OnLangChanged;
                Lang.LangChanged += OnLangChanged;
                if (AutoUpdate)
                    RefreshText();
            };
            Unloaded += (sender, args) => Lang.LangChanged -= OnLangChanged;
        }
        private void OnLangChanged(object sender, RoutedEventArgs args)
        {
            if (AutoUpdate)
                RefreshText();
        }
        private string GetKey()
        {
            // A null result from the static formatter, which affects every instance, falls back to
            // prefix + type name + "_LangTextBlock_" + label, e.g. "SaveText_LangTextBlock_Save".
            return KeyFormatterFunc?.Invoke(this) 
                ?? _getPrefix() + GetType().Name + "_LangTextBlock_" + _getLabel();
        }
        protected abstract string DefaultLabel { get; }
        protected virtual string LangKeyPrefix { get; } = string.Empty;

        /// <summary>
        /// In the designer the default label is shown without a lookup.
        /// </summary>
        private string _getText()
            => (this.IsDesignMode()) ? _getLabel() : Lang.Get(GetKey(), _getLabel());

        private string _getLabel() => DefaultLabel;
        private string _getPrefix() => LangKeyPrefix;

        public static Func<LangTextBlock, string> KeyFormatterFunc { get; set; }

        public bool AutoUpdate { get; set; }

        public void RefreshText() => Dispatcher.Invoke(() => Text = _getText());
    }
}
