using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Network.Core;
using QuasaDex.Network.Core.BasicAuth;
using QuasaDex.Network.Core.DataTransferMonitor;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;
using QuasaDex.Network.DotNet;
using Xunit;

namespace QuasaDex.Network.Tests
{
    public class PluginTests
    {
        private readonly IMvxMessenger _messenger = new MvxMessengerHub();

        public PluginTests()
        {
            Mvx.RegisterSingleton<IMvxPluginManager>(new MvxPluginManager("DotNet"));
            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxConsoleMainThreadDispatcher());
            Mvx.RegisterSingleton(_messenger);
            PluginLoader.Instance.EnsureLoaded();
        }

        [Fact]
        public void EnsureLoaded_RegistersEveryService()
        {
            Assert.IsType<NMDefaultHttpClientFactory>(Mvx.Resolve<INMDefaultHttpClientFactory>());
            Assert.IsType<NMHttpClientPool>(Mvx.Resolve<INMHttpClientPool>());
            Assert.IsType<NMBasicAuthService>(Mvx.Resolve<INMBasicAuthService>());
            Assert.IsType<NMReachabilityService>(Mvx.Resolve<INMReachabilityService>());
            Assert.IsType<NMDataTransferMonitorService>(Mvx.Resolve<INMDataTransferMonitorService>());
        }

        [Fact]
        public async Task PooledClient_FromThePlatformFactory_SendsThroughTheProxy()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var proxy = new NMWebProxy("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            var client = Mvx.Resolve<INMHttpClientPool>().GetOrCreateHttpClient("proxied", proxy);

            var response = client.GetAsync("http://quasadex.invalid/path?q=1");
            using (var connection = await listener.AcceptTcpClientAsync(new CancellationTokenSource(TimeSpan.FromSeconds(30)).Token))
            {
                var stream = connection.GetStream();
                Assert.Equal("GET http://quasadex.invalid/path?q=1 HTTP/1.1", await new StreamReader(stream).ReadLineAsync());
                await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 204 No Content\r\n\r\n"));
                Assert.Equal(HttpStatusCode.NoContent, (await response).StatusCode);
            }
            listener.Stop();
        }

        [Fact]
        public async Task Reachability_RaisesAndPublishesEachChangeOnce_AndTheRecheckRestoresTheRealState()
        {
            var reachability = (AbstractNMReachabilityService)Mvx.Resolve<INMReachabilityService>();
            var events = new List<object>();
            var messages = new List<object>();
            reachability.InternetConnectionAvailabilityChanged += (sender, isConnected) => events.Add(isConnected);
            reachability.ConnectedNetworkTypeChanged += (sender, networkType) => events.Add(networkType);
            _messenger.Subscribe<NMInternetConnectionAvailabilityChangedMessage>(message => messages.Add(message.IsConnected));
            _messenger.Subscribe<NMConnectedNetworkTypeChangedMessage>(message => messages.Add(message.ConnectedNetworkType));
            var isConnected = reachability.IsConnected;
            var networkType = reachability.ConnectedNetworkType;
            var otherNetworkType = networkType == NMConnectedNetworkType.Mobile ? NMConnectedNetworkType.Wifi : NMConnectedNetworkType.Mobile;

            reachability.IsConnected = !isConnected;
            reachability.IsConnected = !isConnected;
            reachability.ConnectedNetworkType = otherNetworkType;
            reachability.ConnectedNetworkType = otherNetworkType;
            await reachability.ForceInternetConnectionAvailabilityRecheck();

            var expected = new object[] { !isConnected, otherNetworkType, isConnected, networkType };
            Assert.Equal(expected, events);
            Assert.Equal(expected, messages);
        }

        [Fact]
        public void DataTransferIndicator_IsShownAtStart_StaysShownWhenStartedWithinTheDelay_AndHidesAfterIt()
        {
            var console = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(console));
            var monitor = Mvx.Resolve<INMDataTransferMonitorService>();

            monitor.StartDataTransfer();
            monitor.StopDataTransfer();
            monitor.StartDataTransfer();
            Thread.Sleep(1500);

            Assert.Contains("Data transfer indicator shown", console.ToString());
            Assert.DoesNotContain("Data transfer indicator hidden", console.ToString());
            monitor.StopDataTransfer();
            Assert.True(SpinWait.SpinUntil(() => console.ToString().Contains("Data transfer indicator hidden"), 10000));
        }
    }
}
