/*
 * Base for bindable models; declares the PropertyChanged event that WPF bindings listen to.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorbeRo.Model {
    public abstract class ViewModelBase : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) {
            field = value;
            OnPropertyChanged(propertyName);
        }
    }
}
