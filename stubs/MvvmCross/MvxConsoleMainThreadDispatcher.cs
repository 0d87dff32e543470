// Stands in for MvvmCross 5, which no package registry here serves: a console host has no UI thread,
// so the calling thread is the main thread.
using System;

namespace MvvmCross.Platform.Core
{
    public class MvxConsoleMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        public void RequestMainThreadAction(Action action) => action();
    }
}
