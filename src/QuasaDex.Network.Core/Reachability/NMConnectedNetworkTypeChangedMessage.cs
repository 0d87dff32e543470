/*
 * MvvmCross messenger message that carries the new network type, published by the reachability
 * base after start whenever the type changes.
 */
using MvvmCross.Plugins.Messenger;

namespace QuasaDex.Network.Core.Reachability
{
    public class NMConnectedNetworkTypeChangedMessage : MvxMessage
    {
        public NMConnectedNetworkTypeChangedMessage(object sender, NMConnectedNetworkType connectedNetworkType)
            : base(sender)
        {
            ConnectedNetworkType = connectedNetworkType;
        }

        public NMConnectedNetworkType ConnectedNetworkType { get; set; }
    }
}
