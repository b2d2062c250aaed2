using Contract.Common;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Finds the product images of the devices
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Returns the pack URI of the device's product image, picked by its product id
        /// </summary>
        public static string GetImagePath(Device device)
        {
            // A product id of 587 gives Images/587_0_1.png; a null device throws here.
            return "pack://application:,,,/Ixtelin.Synapse3_595_0.Resources;component/Images/" + device.ProductId + "_0_1.png";
        }
    }
}
