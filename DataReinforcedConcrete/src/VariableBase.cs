/*
 * Base for bindable objects that raise PropertyChanged and give subclasses a hook that runs before
 * each notification.
 */
using System.ComponentModel;

namespace DataReinforcedConcrete
{
    [System.Serializable()]
    public class VariableBase : INotifyPropertyChanged
    {
        public VariableBase()
        { }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Runs the NotifyPropertyChanging hook first, then raises PropertyChanged only when a
        /// handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string newName)
        {
            this.NotifyPropertyChanging(newName);

            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(newName));
            }
        }

        private void VariableBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.NotifyPropertyChanging(e.PropertyName);
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to react to the named property.
        /// </summary>
        protected virtual void NotifyPropertyChanging(string newName)
        { }
    }
}
