using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using QuasaDex.Network.Core.BasicAuth;
using QuasaDex.Network.Core.DataTransferMonitor;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;

namespace QuasaDex.Network.DotNet
{
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            Mvx.RegisterSingleton<INMDefaultHttpClientFactory>(new NMDefaultHttpClientFactory());
            Mvx.RegisterSingleton<INMHttpClientPool>(() => new NMHttpClientPool());
            Mvx.RegisterSingleton<INMBasicAuthService>(new NMBasicAuthService());
            Mvx.RegisterSingleton<INMReachabilityService>(() => new NMReachabilityService());
            Mvx.RegisterSingleton<INMDataTransferMonitorService>(new NMDataTransferMonitorService());
        }
    }
}
