using Contract.Common;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Settings of the application, one instance for the whole application
    /// </summary>
    public class ApplicationSetting
    {
        /// <summary>
        /// The one instance of ApplicationSetting
        /// </summary>
        private static readonly ApplicationSetting applicationSetting = new ApplicationSetting();

        /// <summary>
        /// Gets the one instance of ApplicationSetting
        /// </summary>
        public static ApplicationSetting GetApplicationSettingInstance()
        {
            // The static readonly field is built once by the type initializer, so every caller
            // shares this instance and the CurrentDevice set on it.
            return applicationSetting;
        }

        /// <summary>
        /// Gets or sets the device that the customize tab shows
        /// </summary>
        public DeviceInfo CurrentDevice { get; set; }
    }
}
