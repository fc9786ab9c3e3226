// Stand-in for the maker's dispatcher helpers: run work on the UI thread, and a background
// scheduler that runs queued work in order.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace BelvaTra.Dispatcher
{
    public static class DispatcherHelper
    {
        /// <summary>Runs on the UI thread and waits; runs inline when there is no application.</summary>
        public static void InvokeOnUI(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }

        public static void InvokeOnUIAsync(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null)
            {
                Task.Run(action);
            }
            else
            {
                dispatcher.InvokeAsync(action);
            }
        }

        public static void InvokeOnUIAsync(Func<Task> action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null)
            {
                Task.Run(action);
            }
            else
            {
                dispatcher.InvokeAsync(action);
            }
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
