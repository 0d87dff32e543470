/*
 * Defines how to build a Basic auth header and how to move credentials embedded in a request URL
 * into that header.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace QuasaDex.Network.Core.BasicAuth
{
    public interface INMBasicAuthService
    {
        AuthenticationHeaderValue GetBasicAuthHeader(string username, string password);

        void PrepareHttpRequestMessageWithInlineBasicAuth(HttpRequestMessage httpRequestMessage);
    }
}
