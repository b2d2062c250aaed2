using System;
using System.Windows.Input;

namespace Ixtelin.Synapse3.ViewModelCommon
{
    /// <summary>
    /// Command that runs an action with the command parameter
    /// </summary>
    public class RelayCommand : ICommand
    {
        /// <summary>
        /// The action the command runs
        /// </summary>
        private readonly Action<object> execute;

        /// <summary>
        /// Constructor of RelayCommand
        /// </summary>
        public RelayCommand(Action<object> execute)
        {
            // A null action is stored as it is; Execute then throws a NullReferenceException.
            this.execute = execute;
        }

        /// <summary>
        /// Never raised: the command can always run
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Subscribers are dropped, since CanExecute never changes and there is nothing to
            // announce.
            add { }
            remove { }
        }

        /// <summary>
        /// Gets whether the command can run: always true
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Runs the action with the parameter
        /// </summary>
        public void Execute(object parameter)
        {
            // Runs on the caller's thread; exceptions from the action reach the caller.
            this.execute(parameter);
        }
    }
}
