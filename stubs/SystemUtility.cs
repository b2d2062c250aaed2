// Stand-in for the system helper; the real one reads the laptop's system state.
namespace Contract.Common
{
    /// <summary>
    /// Helper for the system
    /// </summary>
    public class SystemUtility
    {
    }
}
