using System;
using System.Threading.Tasks;

namespace QuasaDex.Network.Core.Reachability
{
    /// <summary>
    /// Interface for the service that observes changes to the internet connection availability.
    /// </summary>
    public interface INMReachabilityService
    {
        /// <summary>
        /// Asynchronously checks if the internet connection is available.
        /// </summary>
        /// <returns>True if an internet connection is available, false otherwise.</returns>
        Task<bool> IsInternetConnectionAvailableAsync();

        /// <summary>
        /// Asynchronously checks the connected <see cref="NMConnectedNetworkType"/>
        /// </summary>
        /// <returns><see cref="NMConnectedNetworkType"/></returns>
        Task<NMConnectedNetworkType> GetConnectedNetworkTypeAsync();

        /// <summary>
        /// Notifies that the internet connection availability has changed.
        /// </summary>
        event EventHandler<bool> InternetConnectionAvailabilityChanged;

        /// <summary>
        /// Notifies that the connected network type has changed
        /// </summary>
        event EventHandler<NMConnectedNetworkType> ConnectedNetworkTypeChanged;

        /// <summary>
        /// Forces an update to getting the connection status and will also fire any connection status events.
        /// </summary>
        /// <returns>Task</returns>
        Task ForceInternetConnectionAvailabilityRecheck();

        /// <summary>
        /// Logging of reachability information
        /// </summary>
        void LogReachabilityInformation();
    }
}
