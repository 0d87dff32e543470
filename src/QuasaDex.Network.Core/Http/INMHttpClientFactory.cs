/*
 * Builds an HttpClient, optionally with a proxy and TLS settings.
 */
using System.Net.Http;

namespace QuasaDex.Network.Core.Http
{
    public interface INMHttpClientFactory
    {
        HttpClient CreateHttpClient(NMWebProxy webProxy = null, NMTlsConfiguration tlsConfiguration = null);
    }
}
