/*
 * Holds the supported TLS versions and cipher suite names used to create HTTP clients.
 */
namespace QuasaDex.Network.Core.Http
{
    public class NMTlsConfiguration
    {
        public TlsVersion[] SupportedTlsVersions { get; set; }

        public string[] CipherSuites { get; set; }
    }
}
