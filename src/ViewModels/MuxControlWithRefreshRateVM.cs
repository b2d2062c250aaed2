using Contract.Common;
using System.Threading;

namespace Ixtelin.Synapse3.ViewModels
{
    /// <summary>
    /// Viewmodel to control MUX switch and refresh rate
    /// </summary>
    public class MuxControlWithRefreshRateVM
    {
        /// <summary>
        /// Constructor of MuxControlWithRefreshRateVM
        /// </summary>
        public MuxControlWithRefreshRateVM(SynchronizationContext synchronizationContext,
                                           SystemVgaClient systemVgaClient,
                                           SystemUtility systemUtility,
                                           ProcessLauncher processLauncher,
                                           SystemLogger systemLogger)
        {
        }
    }
}
