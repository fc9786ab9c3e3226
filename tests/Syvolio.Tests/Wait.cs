using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Syvolio.Tests
{
    static class Wait
    {
        /// <summary>
        /// The pipes answer on pool threads while tests block on others: start with enough
        /// threads that a slow injection of new ones does not pass a pipe's timeout.
        /// </summary>
        [ModuleInitializer]
        internal static void Init()
        {
            ThreadPool.SetMinThreads(32, 32);
        }

        /// <summary>Polls until the condition holds or the time is up; returns the last answer.</summary>
        public static bool Until(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
