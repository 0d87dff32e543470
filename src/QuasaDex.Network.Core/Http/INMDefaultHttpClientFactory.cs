namespace QuasaDex.Network.Core.Http
{
    public interface INMDefaultHttpClientFactory : INMHttpClientFactory
    {
    }
}
