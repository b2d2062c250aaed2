using Contract.Common;
using Ixtelin.Synapse3.Common;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// Charlotte4 data model: the profiles of the current device and the selected one
    /// </summary>
    public class Charlotte4
    {
        #region Local Variables
        /// <summary>
        /// The profiles of the current device
        /// </summary>
        private ObservableCollection<Charlotte4Profile> getProfileList = new ObservableCollection<Charlotte4Profile>();

        /// <summary>
        /// The selected profile
        /// </summary>
        private Charlotte4Profile selectedProfile;
        #endregion Local Variables

        #region Public Functions
        /// <summary>
        /// Constructor of Charlotte4 data model: loads the current device's profiles and selects the active one
        /// </summary>
        public Charlotte4()
        {
            // Starts true, so later selections through SelectedProfile reach the service; the
            // constructor writes the field directly and so changes nothing there.
            this.IsCallFromUI = true;
            // CurrentDevice must already be set, as App.OnStartup does; a null device throws on
            // device.Handle.
            Device device = UtilityFunctions.ConvertDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);
            using (ProfileControllerClient profileControllerClient = new ProfileControllerClient())
            {
                foreach (Profile profile in profileControllerClient.GetProfilesByDeviceHandle(device.Handle))
                {
                    this.getProfileList.Add(new Charlotte4Profile() { DeviceProfile = profile, ProfileNameLocal = profile.Name });
                }

                Profile activeProfile = profileControllerClient.GetActiveProfileByDeviceHandle(device.Handle);
                // Matched by ProfileId rather than by reference, since the active profile is
                // fetched apart from the list; no match leaves the selection null.
                this.selectedProfile = this.getProfileList.FirstOrDefault(p => p.DeviceProfile.ProfileId == activeProfile.ProfileId);
            }
        }
        #endregion Public Functions

        #region Public Properties
        /// <summary>
        /// Gets or sets the profiles of the current device
        /// </summary>
        public ObservableCollection<Charlotte4Profile> GetProfileList
        {
            get
            {
                return this.getProfileList;
            }
            set
            {
                this.getProfileList = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected profile; one chosen from the UI becomes the device's active profile
        /// </summary>
        public Charlotte4Profile SelectedProfile
        {
            get
            {
                return this.selectedProfile;
            }
            set
            {
                // The field is set even when the service call is skipped, so the model holds the
                // choice either way.
                this.selectedProfile = value;
                // Null, a selection made by code with IsCallFromUI false, or one made while a
                // profile is removed only updates the field.
                if (value != null && this.IsCallFromUI && !this.IsCallFromRemoveProfile)
                {
                    using (ProfileControllerClient profileControllerClient = new ProfileControllerClient())
                    {
                        profileControllerClient.SetActiveProfile(value.DeviceProfile);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether a selection comes from the UI
        /// </summary>
        public bool IsCallFromUI { get; set; }

        /// <summary>
        /// Gets or sets whether a profile is being removed from the list
        /// </summary>
        public bool IsCallFromRemoveProfile { get; set; }
        #endregion Public Properties
    }
}
