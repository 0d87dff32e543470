/*
 * Kinds of connected network that a reachability service reports, including None.
 */
namespace QuasaDex.Network.Core.Reachability
{
    public enum NMConnectedNetworkType
    {
        None,
        Mobile,
        Wifi
    }
}
