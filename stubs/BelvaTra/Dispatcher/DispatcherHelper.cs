// Stand-in for the maker's dispatcher helpers: run work on the UI thread, and a background
// scheduler that runs queued work in order.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace BelvaTra.Dispatcher
{
    public static class DispatcherHelper
    {
        /// <summary>False in a process without the desktop runtime, which has no application.</summary>
        private static readonly bool _bDesktop = HasDesktop();

        /// <summary>Runs on the UI thread and waits; runs inline when there is no application.</summary>
        public static void InvokeOnUI(Action action)
        {
            if (!_bDesktop || !OnDispatcher(action, true))
            {
                action();
            }
        }

        public static void InvokeOnUIAsync(Action action)
        {
            if (!_bDesktop || !OnDispatcher(action, false))
            {
                Task.Run(action);
            }
        }

        public static void InvokeOnUIAsync(Func<Task> action)
        {
            if (!_bDesktop || !OnDispatcher(() => action(), false))
            {
                Task.Run(action);
            }
        }

        private static bool HasDesktop()
        {
            try
            {
                return ApplicationType() != null;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
        }

        // WPF is touched only in these two, so the helpers run where the desktop runtime is absent.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Type ApplicationType()
        {
            return typeof(Application);
        }

        /// <summary>
        /// Hands the action to the application's dispatcher (waiting for it when wait); false when
        /// there is no application, or when waiting on the UI thread itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool OnDispatcher(Action action, bool wait)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || (wait && dispatcher.CheckAccess()))
            {
                return false;
            }
            if (wait)
            {
                dispatcher.Invoke(action);
            }
            else
            {
                dispatcher.InvokeAsync(action);
            }
            return true;
        }
    }

    public static class SchedulerHelper
    {
        /// <summary>The client's background scheduler: one thread, work runs in queue order.</summary>
        public static TaskScheduler Current { get; } = new FxTaskScheduler(1, ThreadPriority.Normal);
    }

    /// <summary>Runs queued tasks on its own background threads, never inline.</summary>
    public class FxTaskScheduler : TaskScheduler
    {
        private readonly BlockingCollection<Task> _queue = new BlockingCollection<Task>();

        public FxTaskScheduler(int threads, ThreadPriority priority)
        {
            for (int i = 0; i < threads; i++)
            {
                new Thread(() =>
                {
                    foreach (Task t in _queue.GetConsumingEnumerable())
                    {
                        TryExecuteTask(t);
                    }
                }) { IsBackground = true, Priority = priority }.Start();
            }
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return _queue.ToArray();
        }

        protected override void QueueTask(Task task)
        {
            _queue.Add(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }
    }
}
