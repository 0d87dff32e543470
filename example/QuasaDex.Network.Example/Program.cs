using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Network;
using QuasaDex.Network.Core.BasicAuth;
using QuasaDex.Network.Core.DataTransferMonitor;
using QuasaDex.Network.Core.Http;
using QuasaDex.Network.Core.Reachability;

if (args.Length == 0)
{
    Console.WriteLine("usage: URL [--proxy HOST:PORT] [--tls Tls12,Tls13] [--ciphers TLS_AES_128_GCM_SHA256,...]");
    return 1;
}

// The host's part, as an MvvmCross app does it before it loads the plugin.
var messenger = new MvxMessengerHub();
Mvx.RegisterSingleton<IMvxPluginManager>(new MvxPluginManager("DotNet"));
Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxConsoleMainThreadDispatcher());
Mvx.RegisterSingleton<IMvxMessenger>(messenger);
messenger.Subscribe<NMInternetConnectionAvailabilityChangedMessage>(message => Console.WriteLine($"Message: internet available: {message.IsConnected}"));
messenger.Subscribe<NMConnectedNetworkTypeChangedMessage>(message => Console.WriteLine($"Message: connected network type: {message.ConnectedNetworkType}"));
PluginLoader.Instance.EnsureLoaded();

var reachability = Mvx.Resolve<INMReachabilityService>();
Console.WriteLine($"Internet available: {await reachability.IsInternetConnectionAvailableAsync()}");
Console.WriteLine($"Connected network type: {await reachability.GetConnectedNetworkTypeAsync()}");
reachability.LogReachabilityInformation();

var request = new HttpRequestMessage(HttpMethod.Get, args[0]);
Mvx.Resolve<INMBasicAuthService>().PrepareHttpRequestMessageWithInlineBasicAuth(request);
Console.WriteLine($"Request URI: {request.RequestUri}");
Console.WriteLine($"Authorization: {request.Headers.Authorization?.ToString() ?? "(none)"}");

string Option(string name)
{
    var index = Array.IndexOf(args, name);
    return index < 0 || index + 1 == args.Length ? null : args[index + 1];
}
var proxy = Option("--proxy")?.Split(':');
var tlsVersions = Option("--tls")?.Split(',').Select(Enum.Parse<TlsVersion>).ToArray();
var cipherSuites = Option("--ciphers")?.Split(',');
var pool = Mvx.Resolve<INMHttpClientPool>();
var client = pool.GetOrCreateHttpClient(
    null,
    proxy == null ? null : new NMWebProxy(proxy[0], int.Parse(proxy[1])),
    tlsVersions == null && cipherSuites == null ? null : new NMTlsConfiguration { SupportedTlsVersions = tlsVersions, CipherSuites = cipherSuites });

var dataTransferMonitor = Mvx.Resolve<INMDataTransferMonitorService>();
dataTransferMonitor.StartDataTransfer();
try
{
    var response = await client.SendAsync(request);
    Console.WriteLine($"Status: {(int)response.StatusCode} {response.StatusCode}");
}
catch (Exception exception)
{
    Console.WriteLine($"Error: {exception.Message}");
}
dataTransferMonitor.StopDataTransfer();
await Task.Delay(1000);

Console.WriteLine($"Pooled clients: {string.Join(", ", pool.GetIdentifiersForPooledHttpClients())}");
return 0;
