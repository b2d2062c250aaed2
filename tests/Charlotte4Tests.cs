using Contract.Common;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using System;
using System.Linq;
using Xunit;

namespace Ixtelin.Synapse3.Tests
{
    /// <summary>
    /// Tests of the Charlotte4 data model as Charlotte5VM uses it, with the profile service behind it
    /// </summary>
    public class Charlotte4Tests
    {
        /// <summary>
        /// The profile service
        /// </summary>
        private readonly ProfileControllerClient service = new ProfileControllerClient();

        /// <summary>
        /// Makes a new device with the handle the current device
        /// </summary>
        private static DeviceInfo UseDevice(int handle)
        {
            // Each test takes its own handle so that profiles one test adds don't show up in
            // another.
            DeviceInfo device = new DeviceInfo() { Handle = handle };
            ApplicationSetting.GetApplicationSettingInstance().CurrentDevice = device;
            return device;
        }

        /// <summary>
        /// Gets the id of the device's active profile
        /// </summary>
        private Guid ActiveProfileId(Device device)
        {
            return this.service.GetActiveProfileByDeviceHandle(device.Handle).ProfileId;
        }

        /// <summary>
        /// A new model lists the current device's profiles and selects the active one
        /// </summary>
        [Fact]
        public void NewModelListsDeviceProfilesAndSelectsActiveOne()
        {
            DeviceInfo device = UseDevice(101);
            // The first Add on a new handle also makes Default, so the device ends with Default,
            // New Profile and New Profile 2.
            Profile first = this.service.Add(device);
            this.service.Add(device);
            // Add makes each new profile active, so the first is made active again to check that
            // the model selects the active one, not the last one added.
            this.service.SetActiveProfile(first);

            Charlotte4 model = new Charlotte4();

            // Sorted so the check does not rest on the list's order.
            Assert.Equal(new[] { "Default", "New Profile", "New Profile 2" }, model.GetProfileList.Select(p => p.ProfileNameLocal).OrderBy(n => n));
            Assert.Equal(first.ProfileId, model.SelectedProfile.DeviceProfile.ProfileId);
        }

        /// <summary>
        /// Only a profile chosen from the UI becomes the device's active profile
        /// </summary>
        [Fact]
        public void OnlySelectionFromUIChangesActiveProfile()
        {
            DeviceInfo device = UseDevice(102);
            // The added profile is active from here on; each check until the last expects it to
            // stay so.
            Guid added = this.service.Add(device).ProfileId;
            Charlotte4 model = new Charlotte4();
            Charlotte4Profile defaultProfile = model.GetProfileList.First(p => p.ProfileNameLocal == "Default");

            // A selection made by code must leave the active profile as it is.
            model.IsCallFromUI = false;
            model.SelectedProfile = defaultProfile;
            model.IsCallFromUI = true;
            Assert.Equal(added, this.ActiveProfileId(device));

            // A selection made while a profile is removed must not change the active profile
            // either.
            model.IsCallFromRemoveProfile = true;
            model.SelectedProfile = defaultProfile;
            model.IsCallFromRemoveProfile = false;
            Assert.Equal(added, this.ActiveProfileId(device));

            model.SelectedProfile = null;
            Assert.Equal(added, this.ActiveProfileId(device));

            // With IsCallFromUI true and no removal, the choice reaches the service.
            model.SelectedProfile = defaultProfile;
            Assert.Equal(defaultProfile.DeviceProfile.ProfileId, this.ActiveProfileId(device));
        }
    }
}
