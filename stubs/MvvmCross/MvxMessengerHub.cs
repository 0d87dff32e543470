// Stands in for MvvmCross 5, which no package registry here serves: delivers each published message
// to the subscribers of its type, on the publishing thread.
using System;
using System.Collections.Generic;

namespace MvvmCross.Plugins.Messenger
{
    public class MvxMessengerHub : IMvxMessenger
    {
        private readonly Dictionary<Type, List<Delegate>> _subscriptions = new Dictionary<Type, List<Delegate>>();

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            Delegate[] deliveryActions;
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var subscribers))
                {
                    return;
                }
                deliveryActions = subscribers.ToArray();
            }
            foreach (Action<TMessage> deliveryAction in deliveryActions)
            {
                deliveryAction(message);
            }
        }

        public void Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var subscribers))
                {
                    _subscriptions[typeof(TMessage)] = subscribers = new List<Delegate>();
                }
                subscribers.Add(deliveryAction);
            }
        }
    }
}
