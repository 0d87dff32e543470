using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Authentication;
using QuasaDex.Network.Core.Http;

namespace QuasaDex.Network.DotNet
{
    public class NMDefaultHttpClientFactory : INMDefaultHttpClientFactory
    {
        public HttpClient CreateHttpClient(NMWebProxy webProxy = null, NMTlsConfiguration tlsConfiguration = null)
        {
            var handler = new SocketsHttpHandler();
            if (webProxy != null)
            {
                handler.Proxy = new WebProxy(webProxy.Host, webProxy.Port);
            }
            if (tlsConfiguration?.SupportedTlsVersions != null)
            {
                handler.SslOptions.EnabledSslProtocols = tlsConfiguration.SupportedTlsVersions
                    .Select(version => Enum.Parse<SslProtocols>(version == TlsVersion.Tls10 ? "Tls" : version.ToString()))
                    .Aggregate(SslProtocols.None, (protocols, protocol) => protocols | protocol);
            }
            if (tlsConfiguration?.CipherSuites != null)
            {
                handler.SslOptions.CipherSuitesPolicy = new CipherSuitesPolicy(tlsConfiguration.CipherSuites.Select(Enum.Parse<TlsCipherSuite>));
            }
            return new HttpClient(handler);
        }
    }
}
