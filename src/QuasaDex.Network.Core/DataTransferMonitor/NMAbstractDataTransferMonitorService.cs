/*
 * Counts running transfers and keeps a subclass-drawn indicator shown while any are running,
 * hiding it 500 ms after the count reaches zero. Start and stop requests are sent to the main
 * thread, where the count and the timer source change, and they are meant to come in pairs. A
 * start during the hide delay cancels the pending hide, so back-to-back transfers keep the
 * indicator visible. For example, Start, Start, Stop, Stop gives counts 1, 2, 1, 0, and only the
 * last Stop schedules the hide.
 */
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace QuasaDex.Network.Core.DataTransferMonitor
{
    public abstract class NMAbstractDataTransferMonitorService : INMDataTransferMonitorService
    {
        private const int DelayBeforeActuallyHidingIndicatorInMs = 500;

        private int _dataTransferCount = 0;

        private CancellationTokenSource _cancellationSource;

        protected abstract void UpdateDataTransferIndicatorVisibility(bool visible);

        public void StartDataTransfer() =>
            SetDataTransferIndicatorVisible(true);

        public void StopDataTransfer() =>
            SetDataTransferIndicatorVisible(false);

        private void SetDataTransferIndicatorVisible(bool shouldBeVisible)
        {
            // If no main-thread dispatcher is registered, the request is dropped and the count is
            // left unchanged.
            Mvx.TryResolve(out IMvxMainThreadDispatcher mainThreadDispatcher);
            mainThreadDispatcher?.RequestMainThreadAction(() =>
            {
                if (shouldBeVisible)
                {
                    _dataTransferCount++;
                    ResetUpdateDataTransferIndicatorVisibilityTimer();
                    if (_dataTransferCount > 0)
                    {
                        UpdateDataTransferIndicatorVisibility(true);
                    }
                }
                else
                {
                    // The count is clamped so that an unmatched stop cannot drive it below zero.
                    if (_dataTransferCount > 0)
                    {
                        _dataTransferCount--;
                    }
                    StartUpdateDataTransferIndicatorVisibilityTimer();
                }
            });
        }

        private void StartUpdateDataTransferIndicatorVisibilityTimer()
        {
            if (_dataTransferCount == 0 && _cancellationSource == null)
            {
                _cancellationSource = new CancellationTokenSource();
                var token = _cancellationSource.Token;
                Task.Run(async () =>
                {
                    await Task.Delay(DelayBeforeActuallyHidingIndicatorInMs, token);
                    token.ThrowIfCancellationRequested();
                    // This hide call runs from the background task, not through the dispatcher.
                    UpdateDataTransferIndicatorVisibility(false);
                });
            }
        }

        private void ResetUpdateDataTransferIndicatorVisibilityTimer()
        {
            if (_cancellationSource != null)
            {
                _cancellationSource.Cancel();
                _cancellationSource = null;
            }
        }
    }
}
