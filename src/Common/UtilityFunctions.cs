using Contract.Common;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Helper functions shared by the view models
    /// </summary>
    public static class UtilityFunctions
    {
        /// <summary>
        /// Returns the Device of the DeviceInfo
        /// </summary>
        public static Device ConvertDevice(DeviceInfo deviceInfo)
        {
            // The argument itself is returned as a Device, not a copy.
            return deviceInfo;
        }
    }
}
