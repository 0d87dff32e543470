using System;
using QuasaDex.Network.Core.DataTransferMonitor;

namespace QuasaDex.Network.DotNet
{
    /// <summary>
    /// The console is this platform's screen, so the indicator is a line written to it.
    /// </summary>
    public class NMDataTransferMonitorService : NMAbstractDataTransferMonitorService
    {
        protected override void UpdateDataTransferIndicatorVisibility(bool visible) =>
            Console.WriteLine(visible ? "Data transfer indicator shown" : "Data transfer indicator hidden");
    }
}
