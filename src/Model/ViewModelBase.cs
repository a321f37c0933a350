/*
 * Base for bindable models; declares the PropertyChanged event that WPF bindings listen to.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NorbeRo.Model {
    public abstract class ViewModelBase : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
