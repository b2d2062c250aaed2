using Contract.Common;
using Ixtelin.Synapse3.Common;
using System.Windows;

namespace Ixtelin.Synapse3
{
    /// <summary>
    /// The application: picks the connected laptop, then opens MainWindow
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Makes the connected laptop the current device before MainWindow opens
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            // Set before startup continues: Charlotte4's constructor reads CurrentDevice and
            // throws on device.Handle while it is null.
            ApplicationSetting.GetApplicationSettingInstance().CurrentDevice = ConnectedLaptop.DeviceInfo;
            base.OnStartup(e);
        }
    }
}
