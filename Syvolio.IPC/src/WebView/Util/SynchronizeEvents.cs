/*
 * Waits on a set of registered wait handles and runs the callback tied to whichever one signals
 * first. WaitEvents reports its outcome through ExitExecution. It is true on timeout, when no
 * handles are registered, or on any exception, and false when a handle signaled. The callback
 * receives the same args and may change them; its bool return is not read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BelvaTra.Log;
using Syvolio.IPC.WebView.Args;

namespace Syvolio.IPC.WebView.Util
{
    public class SynchronizeEvents
    {
        public void AddSyncEvent(WaitHandle waitHandle, EventWaitActionDelegate act)
        {
            // Dictionary.Add, so registering the same handle twice throws.
            _mSyncEvents.Add(waitHandle, act);
        }

        public void AddSyncEvent(WaitHandle waitHandle)
        {
            AddSyncEvent(waitHandle, null);
        }

        public SynchronizeEventArgs WaitEvents(int millisecondsTimeout)
        {
            var args = new SynchronizeEventArgs
                       {
                           ExitExecution = true
                       };

            if (_mSyncEvents.Count == 0)
            {
                return args;
            }

            try
            {
                // The keys are copied once, so the index WaitAny returns maps back to the same
                // handle.
                var waitHandles = _mSyncEvents.Keys.ToArray();

                // WaitAny accepts at most 64 handles. More than that throws, and the catch below
                // turns it into ExitExecution true.
                var index = WaitHandle.WaitAny(waitHandles, millisecondsTimeout);

                if (WaitHandle.WaitTimeout == index)
                {
                    return args;
                }

                if (index < waitHandles.Length)
                {
                    args.ExitExecution = false;
                    var eventWaitActDelegate = _mSyncEvents[waitHandles[index]];
                    eventWaitActDelegate?.Invoke(args);
                    return args;
                }
            }
            catch (Exception ex)
            {
                // Log Failed!
                Logging.Impl.Exception($"Sync Wait Event Failed! exception=>{ex}");
                args.ExitExecution = true;
            }

            return args;
        }

        public delegate bool EventWaitActionDelegate(SynchronizeEventArgs args);

        private readonly Dictionary<WaitHandle, EventWaitActionDelegate> _mSyncEvents = new Dictionary<WaitHandle, EventWaitActionDelegate>();
    }
}
