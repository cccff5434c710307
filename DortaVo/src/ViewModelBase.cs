using System.ComponentModel;

namespace DortaVo
{
    /// <summary>
    /// Base of the view models: raises <see cref="PropertyChanged"/> for a property name.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
