// Stand-in for the Synapse service's DeviceInfo contract: the real one holds more about the device.
namespace Contract.Common
{
    /// <summary>
    /// The information of a connected device
    /// </summary>
    public class DeviceInfo : Device
    {
    }
}
