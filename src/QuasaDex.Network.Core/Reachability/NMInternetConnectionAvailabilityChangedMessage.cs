/*
 * MvvmCross messenger message that carries the new connection availability, published together
 * with the matching event when availability changes.
 */
using MvvmCross.Plugins.Messenger;

namespace QuasaDex.Network.Core.Reachability
{
    public class NMInternetConnectionAvailabilityChangedMessage : MvxMessage
    {
        public NMInternetConnectionAvailabilityChangedMessage(object sender, bool isConnected)
            : base(sender)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; set; }
    }
}
