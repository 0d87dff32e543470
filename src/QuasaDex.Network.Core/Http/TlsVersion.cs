/*
 * TLS protocol versions that a TLS configuration can list as supported.
 */
namespace QuasaDex.Network.Core.Http
{
    public enum TlsVersion
    {
        Tls10,
        Tls11,
        Tls12,
        Tls13
    }
}
