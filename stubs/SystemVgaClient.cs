// Stand-in for the GPU service's client; the real one switches the laptop's MUX and refresh rate.
namespace Contract.Common
{
    /// <summary>
    /// Client of the GPU service
    /// </summary>
    public class SystemVgaClient
    {
    }
}
