using System;
using System.Threading;

namespace Syvolio.Tests
{
    static class Wait
    {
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
