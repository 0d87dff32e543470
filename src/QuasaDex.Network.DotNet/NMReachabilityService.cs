using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using QuasaDex.Network.Core;
using QuasaDex.Network.Core.Reachability;

namespace QuasaDex.Network.DotNet
{
    public class NMReachabilityService : AbstractNMReachabilityService
    {
        public NMReachabilityService()
        {
            ForceInternetConnectionAvailabilityRecheck().Wait();
            IsStarted = true;
            NetworkChange.NetworkAddressChanged += async (sender, e) => await ForceInternetConnectionAvailabilityRecheck();
            NetworkChange.NetworkAvailabilityChanged += async (sender, e) => await ForceInternetConnectionAvailabilityRecheck();
        }

        public override Task<bool> IsInternetConnectionAvailableAsync() =>
            Task.FromResult(NetworkInterface.GetIsNetworkAvailable());

        public override Task<NMConnectedNetworkType> GetConnectedNetworkTypeAsync()
        {
            var upTypes = NetworkInterface.GetAllNetworkInterfaces()
                .Where(networkInterface => networkInterface.OperationalStatus == OperationalStatus.Up)
                .Select(networkInterface => networkInterface.NetworkInterfaceType)
                .Where(type => type != NetworkInterfaceType.Loopback)
                .ToList();
            var connectedNetworkType = upTypes.Count == 0 ? NMConnectedNetworkType.None
                : upTypes.All(type => type == NetworkInterfaceType.Wwanpp || type == NetworkInterfaceType.Wwanpp2) ? NMConnectedNetworkType.Mobile
                : NMConnectedNetworkType.Wifi;
            return Task.FromResult(connectedNetworkType);
        }

        public override async Task ForceInternetConnectionAvailabilityRecheck()
        {
            IsConnected = await IsInternetConnectionAvailableAsync();
            ConnectedNetworkType = await GetConnectedNetworkTypeAsync();
        }

        public override void LogReachabilityInformation() =>
            Console.WriteLine($"Reachability: internet available: {IsConnected}, connected network type: {ConnectedNetworkType}");
    }
}
