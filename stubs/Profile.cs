// Stand-in for the Synapse service's Profile contract: the real one holds the device's settings too.
using System;

namespace Contract.Common
{
    /// <summary>
    /// A profile of a device
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// Gets or sets the id of the profile
        /// </summary>
        public Guid ProfileId { get; set; }

        /// <summary>
        /// Gets or sets the name of the profile
        /// </summary>
        public string Name { get; set; }
    }
}
