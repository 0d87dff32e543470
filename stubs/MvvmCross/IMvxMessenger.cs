// Stands in for MvvmCross 5, which no package registry here serves.
using System;

namespace MvvmCross.Plugins.Messenger
{
    public interface IMvxMessenger
    {
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;

        void Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
    }
}
