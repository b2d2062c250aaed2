// Stand-in for the Synapse service's Device contract: the real one describes a connected device.
namespace Contract.Common
{
    /// <summary>
    /// A device that the Synapse service knows
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Gets or sets the handle of the device
        /// </summary>
        public int Handle { get; set; }

        /// <summary>
        /// Gets or sets the product id of the device
        /// </summary>
        public int ProductId { get; set; }
    }
}
