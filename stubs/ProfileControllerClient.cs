// Stand-in for the Synapse profile service's client: the real one talks to the Synapse Windows service.
// This one keeps the profiles in memory, one store for the whole process, keyed by device handle.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Contract.Common
{
    /// <summary>
    /// Client of the profile service
    /// </summary>
    public class ProfileControllerClient : IDisposable
    {
        #region Local Variables
        /// <summary>
        /// The profiles of every device seen, by device handle
        /// </summary>
        private static readonly Dictionary<int, List<Profile>> deviceProfiles = new Dictionary<int, List<Profile>>();

        /// <summary>
        /// The id of every device's active profile, by device handle
        /// </summary>
        private static readonly Dictionary<int, Guid> activeProfileIds = new Dictionary<int, Guid>();
        #endregion Local Variables

        #region Public Functions
        /// <summary>
        /// Adds a new profile to the device and makes it active
        /// </summary>
        public Profile Add(Device device)
        {
            return AddProfile(device.Handle, "New Profile");
        }

        /// <summary>
        /// Deletes the profile; when it was active, the device's first remaining profile becomes active
        /// </summary>
        public bool Delete(Profile profile)
        {
            int handle;
            Profile stored = Find(profile, out handle);
            if (stored == null)
            {
                return false;
            }

            List<Profile> profiles = deviceProfiles[handle];
            profiles.Remove(stored);
            if (activeProfileIds[handle] == stored.ProfileId)
            {
                activeProfileIds[handle] = profiles.Count > 0 ? profiles[0].ProfileId : Guid.Empty;
            }
            return true;
        }

        /// <summary>
        /// Gets the device's active profile, or a profile with an empty name when it has none
        /// </summary>
        public Profile GetActiveProfileByDeviceHandle(int handle)
        {
            Profile active = GetProfiles(handle).FirstOrDefault(p => p.ProfileId == activeProfileIds[handle]);
            return active != null ? Copy(active) : new Profile() { Name = "" };
        }

        /// <summary>
        /// Gets the device's profiles
        /// </summary>
        public List<Profile> GetProfilesByDeviceHandle(int handle)
        {
            return GetProfiles(handle).Select(Copy).ToList();
        }

        /// <summary>
        /// Stores the profile's new name
        /// </summary>
        public bool Rename(Profile profile)
        {
            int handle;
            Profile stored = Find(profile, out handle);
            if (stored != null)
            {
                stored.Name = profile.Name;
            }
            return stored != null;
        }

        /// <summary>
        /// Adds a copy of the profile to its device and makes it active
        /// </summary>
        public Profile Duplicate(Profile profile)
        {
            int handle;
            Profile stored = Find(profile, out handle);
            return stored != null ? AddProfile(handle, stored.Name + " Copy") : new Profile() { Name = "" };
        }

        /// <summary>
        /// Makes the profile its device's active profile
        /// </summary>
        public void SetActiveProfile(Profile profile)
        {
            int handle;
            if (Find(profile, out handle) != null)
            {
                activeProfileIds[handle] = profile.ProfileId;
            }
        }

        /// <summary>
        /// Nothing to close: the store stays for the whole process
        /// </summary>
        public void Dispose()
        {
        }
        #endregion Public Functions

        #region Private Functions
        /// <summary>
        /// Gets the device's stored profiles; a device not seen yet starts with an active "Default" profile
        /// </summary>
        private static List<Profile> GetProfiles(int handle)
        {
            List<Profile> profiles;
            if (!deviceProfiles.TryGetValue(handle, out profiles))
            {
                profiles = new List<Profile>();
                deviceProfiles[handle] = profiles;
                AddProfile(handle, "Default");
            }
            return profiles;
        }

        /// <summary>
        /// Adds a profile with a name not yet used on the device and makes it active
        /// </summary>
        private static Profile AddProfile(int handle, string baseName)
        {
            List<Profile> profiles = GetProfiles(handle);
            string name = baseName;
            for (int number = 2; profiles.Any(p => p.Name == name); number++)
            {
                name = baseName + " " + number;
            }

            Profile profile = new Profile() { ProfileId = Guid.NewGuid(), Name = name };
            profiles.Add(profile);
            activeProfileIds[handle] = profile.ProfileId;
            return Copy(profile);
        }

        /// <summary>
        /// Finds the stored profile and the handle of its device; null when no device holds it
        /// </summary>
        private static Profile Find(Profile profile, out int handle)
        {
            foreach (KeyValuePair<int, List<Profile>> device in deviceProfiles)
            {
                handle = device.Key;
                Profile stored = device.Value.FirstOrDefault(p => p.ProfileId == profile.ProfileId);
                if (stored != null)
                {
                    return stored;
                }
            }
            handle = 0;
            return null;
        }

        /// <summary>
        /// Copies the profile, as the service hands out copies of what it stores
        /// </summary>
        private static Profile Copy(Profile profile)
        {
            return new Profile() { ProfileId = profile.ProfileId, Name = profile.Name };
        }
        #endregion Private Functions
    }
}
