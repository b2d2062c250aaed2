using Contract.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// A profile of the device as the profile list shows it
    /// </summary>
    public class Charlotte4Profile
    {
        /// <summary>
        /// Gets or sets the profile of the device
        /// </summary>
        public Profile DeviceProfile { get; set; }

        /// <summary>
        /// Gets or sets the shown name of the profile
        /// </summary>
        public string ProfileNameLocal { get; set; }
    }
}
