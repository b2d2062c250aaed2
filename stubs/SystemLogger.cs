// Stand-in for the system logger; the real one writes the Synapse log.
namespace Contract.Common
{
    /// <summary>
    /// Writes the log
    /// </summary>
    public class SystemLogger
    {
    }
}
