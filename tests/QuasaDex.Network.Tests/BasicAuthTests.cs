using System;
using System.Net.Http;
using QuasaDex.Network.Core.BasicAuth;
using Xunit;

// Mvx is one static registry, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuasaDex.Network.Tests
{
    public class BasicAuthTests
    {
        private readonly NMBasicAuthService _basicAuthService = new NMBasicAuthService();

        [Fact]
        public void GetBasicAuthHeader_EncodesUserAndPassword()
        {
            var header = _basicAuthService.GetBasicAuthHeader("user", "secret");

            Assert.Equal("Basic dXNlcjpzZWNyZXQ=", header.ToString());
        }

        [Fact]
        public void InlineBasicAuth_MovesCredentialsFromTheUriIntoTheHeader_AndLeavesOtherUrisAlone()
        {
            var withCredentials = new HttpRequestMessage(HttpMethod.Get, "https://user:secret@example.com:8443/path?q=user:secret@c");
            var withoutCredentials = new HttpRequestMessage(HttpMethod.Get, "http://example.com:8080/path?q=a:b@c");

            _basicAuthService.PrepareHttpRequestMessageWithInlineBasicAuth(withCredentials);
            _basicAuthService.PrepareHttpRequestMessageWithInlineBasicAuth(withoutCredentials);

            Assert.Equal(new Uri("https://example.com:8443/path?q=user:secret@c"), withCredentials.RequestUri);
            Assert.Equal("Basic dXNlcjpzZWNyZXQ=", withCredentials.Headers.Authorization.ToString());
            Assert.Equal(new Uri("http://example.com:8080/path?q=a:b@c"), withoutCredentials.RequestUri);
            Assert.Null(withoutCredentials.Headers.Authorization);
        }
    }
}
