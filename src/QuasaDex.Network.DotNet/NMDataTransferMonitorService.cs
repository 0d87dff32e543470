using System;
using QuasaDex.Network.Core.DataTransferMonitor;

namespace QuasaDex.Network.DotNet
{
    public class NMDataTransferMonitorService : NMAbstractDataTransferMonitorService
    {
        protected override void UpdateDataTransferIndicatorVisibility(bool visible) =>
            Console.WriteLine(visible ? "Data transfer indicator shown" : "Data transfer indicator hidden");
    }
}
