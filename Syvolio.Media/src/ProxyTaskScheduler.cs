/*
 * A TaskScheduler that runs queued tasks on its own dedicated threads, taking them from a
 * BlockingCollection in FIFO order. With one thread, which is how MediaWrapper uses it, tasks run
 * strictly one after another in queue order and never overlap. Tasks are never run inline on the
 * caller. The worker threads are background threads that block waiting for work for as long as the
 * process lives.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Syvolio.Media
{
    public class ProxyTaskScheduler : TaskScheduler
    {
        // 线程安全的自动限制保存Task对象
        readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();

        /// <summary>
        /// 构造对象时执行iThreads个thread线程DoRun
        /// </summary>
        /// <param name="iThreads">线程数量,只能设置为1</param>
        public ProxyTaskScheduler(int iThreads, ThreadPriority priority)
        {
            // With iThreads of 0 no worker exists and queued tasks never run. With more than one
            // thread, tasks may run at the same time and finish out of order.
            for (int i = 0; i < iThreads; i++)
            {
                var thread = new Thread(DoRun)
                {
                    IsBackground = true,
                    Priority = priority
                };

                thread.Start();
            }
        }

        private void DoRun()
        {
            try
            {
                Task task;

                // Blocks until a task is available. TryTake returns false only after
                // CompleteAdding, which is never called here, so the loop runs for the life of the
                // process.
                while (m_queue.TryTake(out task, Timeout.Infinite))
                {
                    try
                    {
                        // TryExecuteTask stores a task's own exception in the task itself; this
                        // catch only guards the loop against anything else.
                        TryExecuteTask(task);
                    }
                    catch(Exception)
                    {

                    }
                }
            }
            catch(Exception)
            {

            }
        }

        // 返回Task实例列表
        protected override IEnumerable<Task> GetScheduledTasks()
        {
            // Used by debuggers to list pending tasks; enumerating a BlockingCollection this way
            // gives a snapshot.
            return m_queue;
        }

        // QueueTask方法直接将Task排入队列。
        protected override void QueueTask(Task task)
        {
            m_queue.Add(task);
        }

        // 总是返回false因为任务全部不支持内敛
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Returning false makes every task, even one waited on from another thread, run on the
            // scheduler's own thread, which keeps the one-thread ordering.
            return false;
        }
    }
}
