using System.Threading;

namespace Ixtelin.Synapse3.ViewModels
{
    /// <summary>
    /// Viewmodel of the color profile
    /// </summary>
    public class ColorProfileVM
    {
        /// <summary>
        /// Constructor of ColorProfileVM
        /// </summary>
        public ColorProfileVM(SynchronizationContext synchronizationContext)
        {
        }
    }
}
