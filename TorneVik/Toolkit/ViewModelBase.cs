using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TorneVik.Toolkit
{
    /// <summary>
    /// Base of every bindable model. A setter stores the value through SetProperty, which raises
    /// PropertyChanged for the calling property and, when given, for one derived property too.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when the value is equal to the stored one. Otherwise it stores it and
        /// raises the caller's name, then dependentPropertyName (for example "Snow") when set.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, string dependentPropertyName = null, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            OnPropertyChanged(propertyName);
            if (dependentPropertyName != null)
                OnPropertyChanged(dependentPropertyName);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
