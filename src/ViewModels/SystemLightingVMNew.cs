using System.Threading;

namespace Ixtelin.Synapse3.ViewModels
{
    /// <summary>
    /// Viewmodel of the system lighting
    /// </summary>
    public class SystemLightingVMNew
    {
        /// <summary>
        /// Constructor of SystemLightingVMNew
        /// </summary>
        public SystemLightingVMNew(SynchronizationContext synchronizationContext)
        {
        }
    }
}
