/*
 * Hands out reusable HttpClient instances keyed by identifier and lists the identifiers that are
 * already pooled.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace QuasaDex.Network.Core.Http
{
    public interface INMHttpClientPool
    {
        HttpClient GetOrCreateHttpClient(string identifier = null, NMWebProxy webProxy = null, NMTlsConfiguration tlsConfiguration = null);

        ISet<string> GetIdentifiersForPooledHttpClients();
    }
}
