// Stand-in for the Synapse sign-in service's client: the real one signs the user in through the Synapse service.
namespace Contract.Common
{
    /// <summary>
    /// Client of the sign-in service
    /// </summary>
    public class AccountsClient
    {
        /// <summary>
        /// The one instance of AccountsClient
        /// </summary>
        private static readonly AccountsClient accountsClient = new AccountsClient();

        /// <summary>
        /// Gets the one instance of AccountsClient
        /// </summary>
        public static AccountsClient Instance()
        {
            return accountsClient;
        }
    }
}
