/*
 * Turns a user name and password into a Basic Authorization header, and moves user:password
 * credentials found in a request URL into that header.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;

namespace QuasaDex.Network.Core.BasicAuth
{
    public class NMBasicAuthService : INMBasicAuthService
    {
        /// <summary>
        /// Group 1 captures the user name up to the colon and group 2 the password up to a
        /// lookahead for '@', so group 0 is "user:password" without the '@'.
        /// </summary>
        private static string BasicAuthenticationRegex = "(?<=[(http)(https)]://)([^/?#@:]*):([^/?#@]*)(?=@)";

        public AuthenticationHeaderValue GetBasicAuthHeader(string username, string password)
        {
            return new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes($"{username}:{password}")));
        }

        public void PrepareHttpRequestMessageWithInlineBasicAuth(HttpRequestMessage httpRequestMessage)
        {
            var uri = httpRequestMessage.RequestUri;

            Regex rx = new Regex(BasicAuthenticationRegex);
            Match m = rx.Match(uri.AbsoluteUri);

            // Three groups means the whole match plus both captures.
            if (m.Success && m.Groups.Count == 3)
            {
                var userInfo = m.Groups[0].Value;
                var username = m.Groups[1].Value;
                var password = m.Groups[2].Value;

                httpRequestMessage.RequestUri = new Uri(uri.AbsoluteUri.Remove(m.Index, userInfo.Length + 1));

                httpRequestMessage.Headers.Authorization = GetBasicAuthHeader(username, password);
            }
        }
    }
}
