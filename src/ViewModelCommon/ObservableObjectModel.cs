using System.ComponentModel;

namespace Ixtelin.Synapse3.ViewModelCommon
{
    /// <summary>
    /// Base class of the view models: notifies the view when a property changes
    /// </summary>
    public abstract class ObservableObjectModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so that a handler removed on another thread between the check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            // With no subscribers nothing is raised.
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
