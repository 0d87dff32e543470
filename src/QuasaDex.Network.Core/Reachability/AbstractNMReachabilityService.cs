/*
 * Base class for platform reachability services that stores the last known connection availability
 * and network type. Subclasses supply the async queries and set these properties. Once IsStarted
 * is true, each setter that changes its value raises the matching .NET event and publishes an
 * MvvmCross messenger message, both on the main thread. Setting an equal value, or setting any
 * value before start, notifies no one.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Plugins.Messenger;
using QuasaDex.Network.Core.Reachability;

namespace QuasaDex.Network.Core
{
    public abstract class AbstractNMReachabilityService : INMReachabilityService
    {
        private bool _isConnected;

        private NMConnectedNetworkType _connectedNetworkType;

        public abstract Task<bool> IsInternetConnectionAvailableAsync();
        public abstract Task<NMConnectedNetworkType> GetConnectedNetworkTypeAsync();

        /// <summary>
        /// While this is false, the setters only store values, so a subclass can seed the initial
        /// state without firing notifications.
        /// </summary>
        protected bool IsStarted { get; set; }

        public bool IsConnected
        {
            get => _isConnected;
            set
            {
                var oldValue = _isConnected;
                _isConnected = value;
                // The old value is compared with the new one, so repeated identical updates raise
                // nothing.
                if (IsStarted && oldValue != _isConnected)
                {
                    RaiseInternetConnectionAvailabilityChanged();
                }
            }
        }

        public NMConnectedNetworkType ConnectedNetworkType
        {
            get => _connectedNetworkType;
            set
            {
                var oldValue = _connectedNetworkType;
                _connectedNetworkType = value;
                if (IsStarted && oldValue != _connectedNetworkType)
                {
                    RaiseConnectedNetworkTypeChanged();
                }
            }
        }

        private void RaiseInternetConnectionAvailabilityChanged()
        {
            RunOnMainThread(() =>
            {
                // The field is read when the main-thread action runs, not when it was queued, so
                // two quick changes both report the latest value.
                InternetConnectionAvailabilityChanged?.Invoke(this, _isConnected);

                // The messenger is resolved on each notification instead of being cached.
                var messenger = Mvx.Resolve<IMvxMessenger>();
                messenger.Publish(new NMInternetConnectionAvailabilityChangedMessage(this, _isConnected));
            });
        }

        private void RaiseConnectedNetworkTypeChanged()
        {
            RunOnMainThread(() =>
            {
                // The network type is likewise read from the field at dispatch time.
                ConnectedNetworkTypeChanged?.Invoke(this, _connectedNetworkType);

                var messenger = Mvx.Resolve<IMvxMessenger>();
                messenger.Publish(new NMConnectedNetworkTypeChangedMessage(this, _connectedNetworkType));
            });
        }

        protected virtual void RunOnMainThread(Action callback)
        {
            // Without a registered dispatcher the callback is dropped, and neither the event nor
            // the message is delivered.
            if (Mvx.TryResolve<IMvxMainThreadDispatcher>(out var mainThreadDispatcher))
            {
                mainThreadDispatcher.RequestMainThreadAction(callback);
            }
        }

        /// <summary>
        /// The default implementation returns an already completed task and raises no events.
        /// </summary>
        public virtual Task ForceInternetConnectionAvailabilityRecheck() => Task.FromResult(true); // Nothing to do by default

        public virtual void LogReachabilityInformation()
        {
            // Do nothing by default
        }

        public event EventHandler<bool> InternetConnectionAvailabilityChanged;

        public event EventHandler<NMConnectedNetworkType> ConnectedNetworkTypeChanged;
    }
}
