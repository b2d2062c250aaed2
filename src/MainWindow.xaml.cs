using Ixtelin.Synapse3.ViewModel;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace Ixtelin.Synapse3
{
    /// <summary>
    /// The customize tab's window
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// View model of the customize tab
        /// </summary>
        private Charlotte5VM viewModel;

        /// <summary>
        /// Constructor of MainWindow: creates the view model with the busy CheckBox
        /// </summary>
        public MainWindow()
        {
            this.InitializeComponent();
            // The constructor runs on the UI thread, so Current is that thread's context, for the
            // view model to post back to.
            this.viewModel = new Charlotte5VM(this.busyAnimation, SynchronizationContext.Current);
            this.viewModel.PropertyChanged += this.OnViewModelPropertyChanged;
            this.DataContext = this.viewModel;
        }

        /// <summary>
        /// Hides the busy CheckBox once the profile list is renewed, the last step of Add, Delete and Duplicate
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the renewed profile list ends the busy state; other property changes leave the
            // CheckBox shown.
            if (e.PropertyName == "GetProfileList")
            {
                // Queued on the Dispatcher because the event may come from another thread, and the
                // CheckBox may only be touched on the UI thread.
                this.Dispatcher.BeginInvoke(new Action(() => this.busyAnimation.Visibility = Visibility.Collapsed));
            }
        }

        /// <summary>
        /// Renames the selected profile on Enter; cancels the rename on Esc
        /// </summary>
        private void OnProfileNameKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Set before Execute so the command sees this run as a cancel.
                this.viewModel.IsEscapeKey = true;
            }
            // Esc runs the command too; with IsEscapeKey set, it is told to cancel instead of
            // renaming.
            if (e.Key == Key.Enter || e.Key == Key.Escape)
            {
                this.viewModel.EditProfileCommand.Execute(this.profileName.Text);
            }
        }
    }
}
