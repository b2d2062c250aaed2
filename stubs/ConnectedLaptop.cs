// Stand-in for the connected laptop: the real app learns its devices from the Synapse service.
namespace Contract.Common
{
    /// <summary>
    /// The laptop connected to this machine
    /// </summary>
    public static class ConnectedLaptop
    {
        /// <summary>
        /// Gets the information of the connected laptop
        /// </summary>
        public static DeviceInfo DeviceInfo { get; } = new DeviceInfo() { Handle = 1, ProductId = 587 };
    }
}
