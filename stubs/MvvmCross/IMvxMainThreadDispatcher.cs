// Stands in for MvvmCross 5, which no package registry here serves.
using System;

namespace MvvmCross.Platform.Core
{
    public interface IMvxMainThreadDispatcher
    {
        void RequestMainThreadAction(Action action);
    }
}
