// Stand-in for the process launcher; the real one starts other programs.
namespace Contract.Common
{
    /// <summary>
    /// Starts other programs
    /// </summary>
    public class ProcessLauncher
    {
    }
}
