/*
 * View model for a device's customization tab. It wraps a Charlotte4 model that holds the profile
 * list and the selected profile, and exposes commands to add, delete, rename and duplicate
 * profiles through ProfileControllerClient. The constructor builds those commands, resolves the
 * product image and creates the lighting, color and mux child view models with the caller's
 * synchronization context. Add, delete and duplicate run on a background task and send UI work
 * through Application.Current.Dispatcher, while rename runs synchronously on the caller's thread.
 * After a change, GetProfileList is reassigned with a newly sorted collection so bindings refresh.
 */
using Contract.Common;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using Ixtelin.Synapse3.ViewModels;
using Ixtelin.Synapse3.ViewModelCommon;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Ixtelin.Synapse3.ViewModel
{
    /// <summary>
    /// Exposes the profile model and child view models to the tab's bindings and raises change
    /// notifications through ObservableObjectModel.
    /// </summary>
    public class Charlotte5VM : ObservableObjectModel
    {
        #region Local Variables
        /// <summary>
        /// Stored the Charlotte4 object
        /// </summary>
        private Charlotte4 objCharlotte4 = null;

        /// <summary>
        /// Account Client
        /// </summary>
        private AccountsClient _accounts;

        /// <summary>
        /// Represent whether to allow binding to ESC Key or not
        /// </summary>
        private bool isEscapeKey;

        /// <summary>
        /// Represent the CheckBox for busy animation
        /// </summary>
        private CheckBox customizeTabBusyAnimation;

        /// <summary>
        /// System Lighting Viewmodel
        /// </summary>
        private SystemLightingVMNew systemLightingVM;

        /// <summary>
        /// Color profile Viewmodel
        /// </summary>
        private ColorProfileVM colorProfileVM;

        /// <summary>
        /// Viewmodel to control MUX switch
        /// </summary>
        private MuxControlWithRefreshRateVM muxControlWithRefreshRateVM;

        /// <summary>
        /// Represents the product image source path
        /// </summary>
        private string productImageSourcePath = "pack://application:,,,/Ixtelin.Synapse3_595_0.Resources;component/Images/587_0_1.png";
        #endregion Local Variables

        #region Public Functions

        /// <summary>
        /// Constructor of Charlotte5 VM
        /// </summary>
        public Charlotte5VM(CheckBox busyAnimation,SynchronizationContext synchronizationContext)
        {
            // The busy-animation check box may be null; every command checks for null before
            // making it visible.
            this.customizeTabBusyAnimation = busyAnimation;
            objCharlotte4 = new Charlotte4();
            _accounts = AccountsClient.Instance();

            // The command properties are auto-properties that raise no change notification, so
            // they must be set here, before any binding reads them.
            CreateAddProfileCommand();
            CreateDeleteProfileCommand();
            CreateEditProfileCommand();
            CreateDuplicateProfileCommand();

            // The image path resolved for the current device replaces the default pack URI given
            // in the field initializer.
            Device CurrentDevice = UtilityFunctions.ConvertDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);
            ProductImageSourcePath = ImageHelper.GetImagePath(CurrentDevice);

            // Each child view model gets the same synchronization context passed to this
            // constructor.
            this.SystemLightingVM = new SystemLightingVMNew(synchronizationContext);
            this.ColorProfileVM = new ColorProfileVM(synchronizationContext);

            // The mux view model receives freshly created VGA, utility, process-launch and logging
            // collaborators.
            this.muxControlWithRefreshRateVM = new MuxControlWithRefreshRateVM(synchronizationContext,
                                                         new SystemVgaClient(),
                                                         new SystemUtility(),
                                                         new ProcessLauncher(),
                                                         new SystemLogger());
        }
        #endregion Public Functions

        #region Public Properties
        /// <summary>
        /// Gets or sets the value of SelectedProfile
        /// </summary>
        public Charlotte4Profile SelectedProfile
        {
            get
            {
                return objCharlotte4.SelectedProfile;
            }
            set
            {
                // Reference comparison: assigning the profile that is already selected changes
                // nothing and raises no notification.
                if (this.objCharlotte4.SelectedProfile != value)
                {
                    this.objCharlotte4.SelectedProfile = value;
                    this.OnPropertyChanged("SelectedProfile");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of SystemLightingVM
        /// </summary>
        public SystemLightingVMNew SystemLightingVM
        {
            get
            {
                return this.systemLightingVM;
            }
            set
            {
                // Unlike SelectedProfile, this setter raises PropertyChanged even when the same
                // instance is assigned again.
                this.systemLightingVM = value;
                this.OnPropertyChanged("SystemLightingVM");
            }
        }

        /// <summary>
        /// Gets or sets whether ESC Key is pressed or not
        /// </summary>
        public bool IsEscapeKey
        {
            get
            {
                return this.isEscapeKey;
            }
            set
            {
                // Notification is raised only on a real change, so setting false twice raises it
                // once.
                if (this.isEscapeKey != value)
                {
                    this.isEscapeKey = value;
                    this.OnPropertyChanged("IsEscapeKey");
                }
            }
        }

        /// <summary>
        /// Gets or sets the object of Charlotte4 data model
        /// </summary>
        public Charlotte4 GetCharlotte4
        {
            get
            {
                return this.objCharlotte4;
            }
            set
            {
                // Replacing the model also changes what SelectedProfile and GetProfileList return,
                // but only GetCharlotte4 is announced here.
                this.objCharlotte4 = value;
                this.OnPropertyChanged("GetCharlotte4");
            }
        }

        /// <summary>
        /// Gets or sets the value of ColorProfileVM
        /// </summary>
        public ColorProfileVM ColorProfileVM
        {
            get
            {
                return this.colorProfileVM;
            }
            set
            {
                this.colorProfileVM = value;
                this.OnPropertyChanged("ColorProfileVM");
            }
        }

        /// <summary>
        /// Gets or sets the value of MuxControlWithRefreshRateVM
        /// </summary>
        public MuxControlWithRefreshRateVM MuxControlWithRefreshRateVM
        {
            get
            {
                return this.muxControlWithRefreshRateVM;
            }
            set
            {
                this.muxControlWithRefreshRateVM = value;
                this.OnPropertyChanged("MuxControlWithRefreshRateVM");
            }
        }

        /// <summary>
        /// Gets or sets the value of product image source
        /// </summary>
        public string ProductImageSourcePath
        {
            get
            {
                return this.productImageSourcePath;
            }
            set
            {
                this.productImageSourcePath = value;
                this.OnPropertyChanged("ProductImageSourcePath");
            }
        }
        #endregion Public Properties

        #region Comboboxes
        /// <summary>
        /// Gets or sets the value of combobox GetProfileList
        /// </summary>
        public ObservableCollection<Charlotte4Profile> GetProfileList
        {
            set 
            {
                // Every caller in this class assigns a newly built collection, so the reference
                // test passes and the notification fires each time.
                if (this.objCharlotte4.GetProfileList != value)
                {
                    this.objCharlotte4.GetProfileList = value;
                    this.OnPropertyChanged("GetProfileList");
                }
            }
            get
            {
                // A non-empty list is returned as a new collection sorted by ProfileNameLocal on
                // each read, for example "Zeta","Alpha" becomes "Alpha","Zeta". Changes to that
                // returned collection do not reach the model's list, while an empty list is
                // returned as the model's own instance.
                if (this.objCharlotte4.GetProfileList.Count > 0)
                {
                    return new ObservableCollection<Charlotte4Profile>(this.objCharlotte4.GetProfileList.OrderBy(o => o.ProfileNameLocal));
                }
                return this.objCharlotte4.GetProfileList;
            }
        }
        #endregion Comboboxes

        #region Profile Management
        /// <summary>
        /// Gets the command for adding  new Profile
        /// </summary>
        public ICommand AddProfileCommand { get; internal set; }

        /// <summary>
        /// Implement the commands for adding profile
        /// </summary>
        private void CreateAddProfileCommand()
        {
            AddProfileCommand = new RelayCommand(AddProfile);
        }

        /// <summary>
        /// Add Profile
        /// </summary>
        private void AddProfile(object obj)
        {
            // The service calls run on a task-pool thread, and the check box is touched only
            // inside Dispatcher.Invoke, which blocks until the UI thread has run the action.
            Task.Factory.StartNew(
            () =>
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.customizeTabBusyAnimation != null)
                    {
                        this.customizeTabBusyAnimation.Visibility = Visibility.Visible;
                    }
                }));

                Device device = UtilityFunctions.ConvertDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);
                using (var profileControllerClient = new ProfileControllerClient())
                {

                    // The service creates the profile for the current device. A result with an
                    // empty name is treated as a failed add: nothing is inserted, but the list is
                    // still re-sorted below.
                    var profile = profileControllerClient.Add(device);

                    if (profile.Name != "")
                    {
                        Charlotte4Profile profileToAdd = new Charlotte4Profile() { DeviceProfile = profile, ProfileNameLocal = profile.Name };
                        objCharlotte4.GetProfileList.Add(profileToAdd);
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // Clearing IsCallFromUI around the assignment lets the model tell this
                            // programmatic selection apart from a user's choice. The flag is set
                            // back to true afterwards.
                            objCharlotte4.IsCallFromUI = false;
                            SelectedProfile = profileToAdd;
                            objCharlotte4.IsCallFromUI = true;
                        }));
                    }

                    // Reassigning a sorted copy makes the combo box refresh through the
                    // GetProfileList notification.
                    GetProfileList = new ObservableCollection<Charlotte4Profile>(this.objCharlotte4.GetProfileList.OrderBy(o => o.ProfileNameLocal));
                }
            });
        }
        #endregion Profile Management

        #region DeleteProfile
        /// <summary>
        /// Gets the command for Deleting Gaming Profile
        /// </summary>
        public ICommand DeleteProfileCommand { get; internal set; }

        /// <summary>
        /// Implement the commands for delete profile
        /// </summary>
        private void CreateDeleteProfileCommand()
        {
            DeleteProfileCommand = new RelayCommand(DeleteProfile);
        }

        /// <summary>
        /// Delete the Profile
        /// </summary>
        private void DeleteProfile(object obj)
        {
            Task.Factory.StartNew(
            () =>
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.customizeTabBusyAnimation != null)
                    {
                        this.customizeTabBusyAnimation.Visibility = Visibility.Visible;
                    }
                }));

                using (var profileControllerClient = new ProfileControllerClient())
                {
                    // The selection is captured before the service call so that the entry removed
                    // from the list is the one that was deleted.
                    Charlotte4Profile spToBeDeleted = SelectedProfile;
                    // The local list is updated only when the service reports a successful delete.
                    if (profileControllerClient.Delete(spToBeDeleted.DeviceProfile))
                    {

                        DeviceInfo deviceInfo = ApplicationSetting.GetApplicationSettingInstance().CurrentDevice;
                        // After deletion, the service is asked which profile is now active for the
                        // current device handle, so the UI can select it.
                        Profile profile = profileControllerClient.GetActiveProfileByDeviceHandle(deviceInfo.Handle);

                        // The removal flag surrounds the Remove call. Because Invoke is
                        // synchronous, the flag is cleared only after the UI thread has finished
                        // removing the entry.
                        objCharlotte4.IsCallFromRemoveProfile = true;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            objCharlotte4.GetProfileList.Remove(spToBeDeleted);
                        }));
                        objCharlotte4.IsCallFromRemoveProfile = false;

                        // An active profile with an empty name leaves the selection untouched.
                        if (profile.Name != "")
                        {
                            // The entry is matched by ProfileId rather than by reference. If no
                            // entry matches, the selection does not change.
                            Charlotte4Profile slp = objCharlotte4.GetProfileList.FirstOrDefault(p => p.DeviceProfile.ProfileId == profile.ProfileId);

                            if (slp != null)
                            {
                                objCharlotte4.IsCallFromUI = false;
                                SelectedProfile = slp;
                                objCharlotte4.IsCallFromUI = true;
                            }
                        }

                        // The list is rebuilt from the sorted getter so that the binding refreshes
                        // after the removal.
                        GetProfileList = new ObservableCollection<Charlotte4Profile>(GetProfileList.OrderBy(o => o.ProfileNameLocal).ToList());
                    }
                }
            });
        }
        #endregion DeleteProfile

        #region EditProfileName
        /// <summary>
        /// Gets the command for editing profile name
        /// </summary>
        public ICommand EditProfileCommand { get; internal set; }

        /// <summary>
        /// Implement the commands for profile name editing
        /// </summary>
        private void CreateEditProfileCommand()
        {
            EditProfileCommand = new RelayCommand(EditProfile);
        }

        /// <summary>
        /// Edit Profile
        /// </summary>
        private void EditProfile(object obj)
        {
            // The parameter is treated as the new name and trimmed, so "  Race  " becomes "Race".
            // An empty or all-blank name ends the edit and clears the escape flag.
            string newName = (obj as string).Trim();
            if (newName == "")
            {
                IsEscapeKey = false;
                return;
            }
            // When escape was pressed, the rename is skipped, but the list is still re-sorted and
            // the flag cleared below, which cancels the edit.
            if (!IsEscapeKey)
            {
                // The duplicate test uses string.Equals, which is ordinal and case-sensitive, so
                // "race" does not clash with "Race". Reusing the current profile's own name also
                // stops the edit.
                if (GetProfileList.Where(p => p.DeviceProfile.Name.Equals(newName)).Count() > 0)
                {
                    IsEscapeKey = false;
                    return;
                }
               
                Charlotte4Profile profile = SelectedProfile;
                using (ProfileControllerClient profileControllerClient = new ProfileControllerClient())
                {
                    // Both names are written to the selected profile object before Rename is
                    // called, whatever the service returns.
                    profile.DeviceProfile.Name = newName;
                    profile.ProfileNameLocal = newName;
                    if (profileControllerClient.Rename(profile.DeviceProfile))
                    {
                        for (int i = 0; i < GetProfileList.Count; i++)
                        {
                            // The list entry is found by ProfileId, and the loop stops at the
                            // first match.
                            if (profile.DeviceProfile.ProfileId == GetProfileList[i].DeviceProfile.ProfileId)
                            {
                                GetProfileList[i] = profile;
                                break;
                            }
                        }
                    }
                }
            }
            // Re-sorting here puts the renamed entry in its new alphabetical place, and resetting
            // IsEscapeKey readies the next edit.
            GetProfileList = new ObservableCollection<Charlotte4Profile>(GetProfileList.OrderBy(o => o.ProfileNameLocal).ToList());
            IsEscapeKey = false;
        }
        #endregion EditProfileName

        #region Duplicate Section
        
        /// <summary>
        /// Gets the command for duplicating a profile
        /// </summary>
        public ICommand DuplicateProfileCommand { get; internal set; }

        /// <summary>
        /// Implement the commands for profile duplication
        /// </summary>
        private void CreateDuplicateProfileCommand()
        {
            DuplicateProfileCommand = new RelayCommand(DuplicateProfile);
        }

        /// <summary>
        /// Duplicate Profile
        /// </summary>
        private void DuplicateProfile(object obj)
        {
            Task.Factory.StartNew(
            () =>
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.customizeTabBusyAnimation != null)
                    {
                        this.customizeTabBusyAnimation.Visibility = Visibility.Visible;
                    }
                }));

                // The selected profile's device profile is the source; when it is null the task
                // returns without calling the service.
                Profile dp = SelectedProfile.DeviceProfile;

                if (dp == null) { return; }

                using (var profileControllerClient = new ProfileControllerClient())
                {
                    // Unlike Add, the duplicated profile is not checked for an empty name before
                    // it is inserted.
                    var profile = profileControllerClient.Duplicate(dp);

                    Charlotte4Profile profileToAdd = new Charlotte4Profile() { DeviceProfile = profile, ProfileNameLocal = profile.Name };

                    // Insertion and selection happen together in a single Invoke on the UI thread,
                    // with IsCallFromUI cleared during the assignment.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        objCharlotte4.GetProfileList.Add(profileToAdd);
                        objCharlotte4.IsCallFromUI = false;
                        SelectedProfile = profileToAdd;
                        objCharlotte4.IsCallFromUI = true;
                    }));
                    // The sorted copy is taken after Invoke returns, so it already includes the
                    // duplicated profile.
                    GetProfileList = new ObservableCollection<Charlotte4Profile>(objCharlotte4.GetProfileList.OrderBy(o => o.ProfileNameLocal));
                }
            });

        }
        #endregion Duplicate Section
    }
}
