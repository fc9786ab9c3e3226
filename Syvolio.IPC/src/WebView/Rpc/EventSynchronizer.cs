/*
 * Pairs sync requests with their replies by message id. A sender calls SyncEventResult and blocks
 * on an EventSyncHandler for up to 3 seconds. The reader thread calls OnSyncEvent with the reply,
 * which either wakes that handler or, if the sender has not registered yet, parks the bytes for
 * it. Both dictionaries are guarded by syncLock, and the wait itself happens outside the lock, so
 * replies can be delivered meanwhile. A null result means a timeout, a shutdown or a replaced
 * wait.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Syvolio.IPC.WebView.Rpc
{
    /// <summary>
    /// StartSync blocks until ReceiveSync or StopSync signals, or until the timeout passes.
    /// </summary>
    internal class EventSyncHandler
    {
        public const int SyncTimeoutMilliseconds = 3000;

        /// <summary>
        /// Manual reset: once set, StartSync returns at once, even when the Set came before the
        /// wait started.
        /// </summary>
        private readonly ManualResetEventSlim _signal = new ManualResetEventSlim(false);

        public long EventId { get; set; }

        public byte[] EventSyncResult { get; set; }

        public bool IsShutdown { get; set; }

        public void StartSync()
        {
            // The return value is ignored. On timeout, EventSyncResult is still null and
            // IsShutdown is false, so the caller gets null.
            _signal.Wait(SyncTimeoutMilliseconds);
        }

        public void StopSync(bool bShutdown)
        {
            // Once true, it stays true, so a later ReceiveSync cannot turn a shut-down wait into a
            // result.
            IsShutdown = IsShutdown || bShutdown;
            _signal.Set();
        }

        public void ReceiveSync(byte[] dataBytes)
        {
            EventSyncResult = dataBytes;
            // The result is stored before the signal, so the woken thread reads it.
            StopSync(false);
        }

        public bool IsEvent(long eventId)
        {
            return EventId == eventId;
        }
    }

    internal class EventSynchronizer
    {
        /// <summary>
        /// Handles a reply that arrives before the wait is registered by parking it in
        /// _readySyncResults and consuming it here.
        /// </summary>
        public byte[] SyncEventResult(long eventId)
        {
            Trace.WriteLine(
                $"[Kov][wb]  enter sssssssss  Thread={Thread.CurrentThread.ManagedThreadId} READY id = {eventId} !!");

            byte[] bReadyData = null;

            var handler = new EventSyncHandler
                          {
                              EventId = eventId
                          };

            // thread safe start
            lock (syncLock)
            {
                if (_readySyncResults.ContainsKey(eventId))
                {
                    Trace.WriteLine($"[Kov][wb]  ***CONTAIN !!");
                    var dataBytes = _readySyncResults[eventId];
                    _readySyncResults.Remove(eventId);
                    bReadyData = dataBytes;
                }
                else
                {
                    if (_eventSyncHandlers.ContainsKey(eventId))
                    {
                        // A second wait for the same id stops the first one as shut down, so the
                        // first returns null and this handler takes its place.
                        _eventSyncHandlers[eventId].StopSync(true);
                        _eventSyncHandlers[eventId] = handler;
                    }
                    else
                    {
                        _eventSyncHandlers.Add(eventId, handler);
                    }
                }
            }
            // thread safe end

            if (null == bReadyData)
            {
                // Blocks outside the lock, because OnSyncEvent needs the lock to deliver a reply.
                handler.StartSync();

                return handler.IsShutdown ? null : handler.EventSyncResult;
            }

            return bReadyData;
        }

        private readonly IDictionary<long, EventSyncHandler> _eventSyncHandlers =
            new Dictionary<long, EventSyncHandler>();

        private readonly IDictionary<long, byte[]> _readySyncResults = new Dictionary<long, byte[]>();
        private readonly object syncLock = new object();

        public void OnSyncEvent(long eventId, byte[] dataBytes)
        {
            Trace.WriteLine($"[Kov][wb] xxxxxxxx Thread ={Thread.CurrentThread.ManagedThreadId} eventId={eventId}");
            // thread safe start
            lock (syncLock)
            {
                // A handler whose wait timed out is still registered. A late reply for its id is
                // delivered to it and removed, not parked.
                if (_eventSyncHandlers.ContainsKey(eventId))
                {
                    _eventSyncHandlers[eventId].ReceiveSync(dataBytes);
                    _eventSyncHandlers.Remove(eventId);
                    Trace.WriteLine("[Kov][wb]  Compare Yes !!");
                }
                else
                {
                    Trace.WriteLine("[Kov][wb]  Compare Ready add !!");
                    // Dictionary.Add throws if a reply for this id is already parked and not yet
                    // taken.
                    _readySyncResults.Add(eventId, dataBytes);
                }
            }
            //thread safe end
        }

        /// <summary>
        /// Takes syncLock like SyncEventResult and OnSyncEvent; parked early replies are kept.
        /// </summary>
        public void ShutDown()
        {
            lock (syncLock)
            {
                foreach (var kvp in _eventSyncHandlers)
                {
                    // Every waiting sender wakes and gets null.
                    kvp.Value.StopSync(true);
                }

                _eventSyncHandlers.Clear();
            }
        }
    }
}
