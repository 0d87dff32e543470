using System.Linq;
using System.Net.Http;
using MvvmCross.Platform;
using QuasaDex.Network.Core.Http;
using Xunit;

namespace QuasaDex.Network.Tests
{
    public class HttpClientPoolTests
    {
        [Fact]
        public void Pool_KeepsOneClientPerIdentifier_MadeByTheAppFactoryWhenRegistered_ElseByTheDefaultFactory()
        {
            var defaultFactory = new CountingHttpClientFactory();
            Mvx.RegisterSingleton<INMDefaultHttpClientFactory>(defaultFactory);
            var pool = new NMHttpClientPool();

            var defaultClient = pool.GetOrCreateHttpClient();

            Assert.Same(defaultClient, pool.GetOrCreateHttpClient(null));
            Assert.NotSame(defaultClient, pool.GetOrCreateHttpClient("other"));
            Assert.Equal(new[] { "DefaultHttpClientInstance", "other" }, pool.GetIdentifiersForPooledHttpClients().OrderBy(identifier => identifier));
            Assert.Equal(2, defaultFactory.Created);

            var appFactory = new CountingHttpClientFactory();
            Mvx.RegisterSingleton<INMHttpClientFactory>(appFactory);
            new NMHttpClientPool().GetOrCreateHttpClient();

            Assert.Equal(1, appFactory.Created);

            // Mvx keeps registrations: from here on, pools get the registered default factory again.
            Mvx.RegisterSingleton<INMHttpClientFactory>(() => Mvx.Resolve<INMDefaultHttpClientFactory>());
        }

        private class CountingHttpClientFactory : INMDefaultHttpClientFactory
        {
            public int Created { get; private set; }

            public HttpClient CreateHttpClient(NMWebProxy webProxy = null, NMTlsConfiguration tlsConfiguration = null)
            {
                Created++;
                return new HttpClient();
            }
        }
    }
}
