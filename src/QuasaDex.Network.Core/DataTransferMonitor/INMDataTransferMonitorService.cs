/*
 * Contract for signalling that a data transfer has started or stopped.
 */
namespace QuasaDex.Network.Core.DataTransferMonitor
{
    public interface INMDataTransferMonitorService
    {
        void StartDataTransfer();

        void StopDataTransfer();
    }
}
