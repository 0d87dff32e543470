/*
 * Caches one HttpClient per identifier and creates each one through a factory the first time it is
 * requested, with a null identifier mapped to a shared default key. The proxy and TLS arguments
 * take effect only on that first creation, so later calls with the same identifier return the
 * existing client unchanged.
 */
using System.Collections.Generic;
using System.Net.Http;
using MvvmCross.Platform;

namespace QuasaDex.Network.Core.Http
{
    public class NMHttpClientPool : INMHttpClientPool
    {
        private const string DefaultIdentifier = "DefaultHttpClientInstance";

        private readonly INMHttpClientFactory _httpClientFactory;
        private readonly IDictionary<string, HttpClient> _pool = new Dictionary<string, HttpClient>();

        public NMHttpClientPool()
        {
            // A registered INMHttpClientFactory is used if there is one; otherwise the default
            // factory is resolved.
            if (!Mvx.TryResolve(out _httpClientFactory))
            {
                _httpClientFactory = Mvx.Resolve<INMDefaultHttpClientFactory>();
            }
        }

        public HttpClient GetOrCreateHttpClient(string identifier = null, NMWebProxy webProxy = null, NMTlsConfiguration tlsConfiguration = null)
        {
            if (identifier == null)
            {
                identifier = DefaultIdentifier;
            }

            if (!_pool.ContainsKey(identifier))
            {
                _pool[identifier] = _httpClientFactory.CreateHttpClient(webProxy, tlsConfiguration);
            }

            return _pool[identifier];
        }

        /// <summary>
        /// Returns a copy, so changing the returned set does not change the pool.
        /// </summary>
        public ISet<string> GetIdentifiersForPooledHttpClients() => new HashSet<string>(_pool.Keys);
    }
}
