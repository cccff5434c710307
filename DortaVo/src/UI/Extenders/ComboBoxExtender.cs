/*
 * Wraps a ComboBox to give typed access to its selected item and to its items as an
 * ObservableCollection<T>. The first read of Items builds that collection and caches it in _items,
 * and the setter replaces both the cache and the ComboBox's ItemsSource.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DortaVo.UI.Extenders
{
    public class ComboBoxExtender<T> where T : class
    {
        public ComboBoxExtender(ComboBox target)
        {
            Target = target;
        }

        private ObservableCollection<T> _items;

        public ComboBox Target
        {
            get;
        }

        /// <summary>
        /// Null when nothing is selected or when the selected item is not a T.
        /// </summary>
        public T SelectedItem => Target.SelectedItem as T;

        public ObservableCollection<T> Items
        {
            get
            {
                if (_items != null) return _items;
                // With no source, a new empty collection becomes the ItemsSource, so items added
                // to it show in the list. With an existing source, its non-null items are copied
                // and the copy is cached but not set as ItemsSource.
                if (Target.ItemsSource == null)
                {
                    _items = new ObservableCollection<T>();
                    Target.ItemsSource = _items;
                }
                else _items = new ObservableCollection<T>(((IEnumerable) Target.ItemsSource).Cast<T>().Where(arg => arg != null));
                return _items;
            }
            set
            {
                _items = value;
                Target.ItemsSource = value;
                // Refresh runs only for a non-null collection; null just clears the source.
                if (value != null)
                    Target.Items.Refresh();
            }
        }

        public void Refresh()
        {
            Target?.Items.Refresh();
        }
    }
}
