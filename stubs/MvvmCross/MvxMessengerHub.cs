// Stands in for MvvmCross 5, which no package registry here serves: delivers each published message
// to the subscribers of its type, on the publishing thread.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Plugins.Messenger
{
    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly List<Delegate> _subscribers = new List<Delegate>();

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            Delegate[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }
            foreach (var deliveryAction in subscribers.OfType<Action<TMessage>>())
            {
                deliveryAction(message);
            }
        }

        public void Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            lock (_subscribers)
            {
                _subscribers.Add(deliveryAction);
            }
        }
    }
}
