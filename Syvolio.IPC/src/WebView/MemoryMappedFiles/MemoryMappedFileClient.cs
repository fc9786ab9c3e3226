/*
 * Writes image frames into an existing named memory-mapped section that is shared with another
 * process. Send queues a PaintBitUpdatedArgs under a lock and wakes the single worker thread. The
 * worker takes the named mutex, sets the named connect event once, and waits for a queued frame.
 * It writes the frame from offset 0, then releases the mutex and sleeps 30 ms before its next
 * turn. The mutex and both events are named from the section name, so the other process finds them
 * under the same names. Start must run before Send, and Stop ends the worker and then disposes the
 * handles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using System.Diagnostics;
using BelvaTra.Log;
using Syvolio.IPC.WebView.Args;

namespace Syvolio.IPC.WebView.MemoryMappedFiles
{
    public class MemoryMappedFileClient
    {
        MemoryMappedFile mmf = null;
        MemoryMappedViewAccessor mmfAccessor = null;
        /// <summary>
        /// Stream over the whole section. Each frame is written from position 0, so a new frame
        /// overwrites the previous one.
        /// </summary>
        MemoryMappedViewStream mmfstream = null;

        Mutex mutex = null;
        EventWaitHandle connectEvent = null;
        EventWaitHandle workThreadEvent = null;

        Thread writeThread = null;

        /// <summary>
        /// Size in bytes of both views, and the upper bound for one frame plus its fields.
        /// </summary>
        long capacity = 0;
        string name;

        /// <summary>
        /// Cleared by Stop. The worker checks it in both of its loops, so it leaves after its
        /// current wait or write.
        /// </summary>
        bool writeThreadRunning = true;

        Queue<PaintBitUpdatedArgs> writeTasks = null;

        /// <summary>
        /// Only the worker reads and sets this, so connectEvent is set once, on the first mutex
        /// acquisition.
        /// </summary>
        bool connected = false;

        /// <summary>
        /// Goes up by one for each written frame and is written last, after the pixels and the
        /// dirty rectangle.
        /// </summary>
        long writeIndex = 0;

        public MemoryMappedFileClient(string filename, long size)
        {
            name = filename;
            capacity = size;
        }

        public void Start()
        {
            Init();
            writeThread = new Thread(WriteThread);
            writeThread.Start();
        }

        public void Stop()
        {
            try
            {
                writeThreadRunning = false;
                // Wakes a worker that is waiting for a task, so it sees the cleared flag without
                // sitting out its 1-second timeout.
                ResumeWriteThread();
                // Waits at most 5 seconds, and Uninit runs afterwards whether or not the worker
                // has ended.
                writeThread.Join(5000);
                Uninit();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Kov] MMFClient stop write thread exception : " + ex.Message);
                Logging.Impl.Exception("MMFClient stop write thread exception : " + ex.Message);
            }
        }

        void Init()
        {
            try
            {
                // The section must already exist; on failure Start throws and starts no worker.
                mmf = MemoryMappedFile.OpenExisting(name, MemoryMappedFileRights.ReadWrite);
                mmfAccessor = mmf.CreateViewAccessor(0, capacity);
                mmfstream = mmf.CreateViewStream(0, capacity);

                Logging.Impl.Info("mutex = " + name + "_mutex");

                mutex = new Mutex(false, name + "_mutex");
                // Manual reset: once set, it stays signaled for every waiter until it is reset.
                connectEvent = new EventWaitHandle(false, EventResetMode.ManualReset, name + "_connectEvent");
                // Auto reset: each Set releases one wait and then clears itself, which matches the
                // single worker.
                workThreadEvent = new EventWaitHandle(false, EventResetMode.AutoReset, name + "_workThreadEvent");
                writeTasks = new Queue<PaintBitUpdatedArgs>();

            }
            catch (Exception ex)
            {
                Trace.WriteLine($"[Kov] Error:创建文件映射client失败：{ex.Message}");
                Logging.Impl.Exception("创建文件映射client失败 exception : " + ex.Message);
                throw;
            }
        }

        void Uninit()
        {
            try
            {
                if (connectEvent != null)
                {
                    connectEvent.Dispose();
                }
                if (workThreadEvent != null)
                {
                    workThreadEvent.Dispose();
                }
                if (mutex != null)
                {
                    mutex.Dispose();
                }
                if (mmfAccessor != null)
                {
                    mmfAccessor.Dispose();
                }
                if (mmfstream != null)
                {
                    mmfstream.Dispose();
                }
                if (mmf != null)
                {
                    mmf.Dispose();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Kov] MMFClient Uninit exception : " + ex.Message);
                Logging.Impl.Exception("MMFClient Uninit exception : " + ex.Message);
            }
        }

        public void Send(PaintBitUpdatedArgs task)
        {
            Logging.Impl.Info("Enter");

            try
            {
                // Send needs Start first. Before Init the queue is null, so the lock below throws
                // and the exception is only logged.
                if (task == null)
                {
                    Logging.Impl.Error("task == null");
                    return;
                }

                Logging.Impl.Info("Begin enter lock");

                lock (writeTasks)
                {
                    writeTasks.Enqueue(task);
                }

                Logging.Impl.Info("End enter lock");

                ResumeWriteThread();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Kov] MMFClient Send exception : " + ex.Message);
                Logging.Impl.Exception("MMFClient Send exception : " + ex.Message);
            }
        }

        void WriteThread()
        {
            try
            {
                while (writeThreadRunning)
                {
                    if (mutex != null)
                    {
                        Logging.Impl.Info("MMFClient mutex.WaitOne() begin");

                        // Blocks while the other process holds the section. Frames are written
                        // only while this mutex is held.
                        mutex.WaitOne();

                        Logging.Impl.Info("MMFClient mutex.WaitOne() end");

                        if (!connected)
                        {
                            Logging.Impl.Info("MMFClient set connectEvent!");
                            connectEvent.Set();
                            connected = true;
                        }

                        PaintBitUpdatedArgs task = null;

                        // Takes at most one task. With an empty queue it waits up to 1 second for
                        // a wake-up while still holding the mutex. A wake-up repeats the queue
                        // check; a timeout leaves with no task, so the mutex is released and taken
                        // again.
                        while (writeThreadRunning)
                        {
                            Logging.Impl.Info("Begin enter lock");

                            lock (writeTasks)
                            {
                                if (writeTasks.Count > 0)
                                {
                                    task = writeTasks.Dequeue();
                                }
                            }

                            Logging.Impl.Info("End enter lock");

                            if (task != null || !SuspendWriteThread())
                            {
                                break;
                            }
                        }

                        // A frame larger than the section cannot be written; it is dropped so the
                        // worker keeps running. The fields around the pixels take 36 bytes.
                        if (task != null && task.Buffer.Length + 36 > capacity)
                        {
                            // Example: with a capacity of 1000, a 964-byte buffer fits exactly and
                            // a 965-byte buffer is dropped.
                            Logging.Impl.Error($"MMFClient frame too large: {task.Buffer.Length}");
                            task = null;
                        }

                        if (task != null)
                        {
                            // The writer is left open, because disposing a BinaryWriter also
                            // closes the stream it wraps, and later frames reuse that stream.
                            var bw = new BinaryWriter(mmfstream);

                            bw.Write(task.Width);
                            bw.Write(task.Height);
                            bw.Write(task.Buffer.Length);
                            bw.Write(task.Buffer);
                            bw.Write(task.DirtyX);
                            bw.Write(task.DirtyY);
                            bw.Write(task.DirtyW);
                            bw.Write(task.DirtyH);
                            bw.Write(++writeIndex);

                            // Rewinds so the next frame starts at offset 0 again.
                            mmfstream.Position = 0;
                        }

                        Logging.Impl.Info($"MMFClient release mutex! index:{writeIndex}");
                        mutex.ReleaseMutex();
                        // The pause gives the other process a chance to take the mutex before this
                        // thread asks for it again.
                        Thread.Sleep(30);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the worker for good. From then on, queued frames are no
                // longer written.
                try
                {
                    // The mutex may not be held here, or Stop may have disposed it; releasing
                    // then throws.
                    if (mutex != null)
                    {
                        mutex.ReleaseMutex();
                    }
                }
                catch
                {
                }

                Logging.Impl.Exception("MMFClient writeThread exception : " + ex.Message);
                Trace.WriteLine("[Kov] Error:文件映射内存写入数据异常：" + ex.Message);
            }
        }

        bool SuspendWriteThread()
        {
            Logging.Impl.Info("Enter");

            Logging.Impl.Info("MMFClient workThreadEvent.WaitOne() begin");
            // Returns true when signaled and false after 1 second with no signal. On false, the
            // caller leaves its wait loop.
            var ret = workThreadEvent.WaitOne(1000);
            Logging.Impl.Info("MMFClient workThreadEvent.WaitOne() end");

            return ret;
        }

        void ResumeWriteThread()
        {
            Logging.Impl.Info("Enter");
            // The event is set only while the worker is blocked. A task queued while the worker
            // runs is found on its next pass through the queue check, within about one second.
            if (writeThread.ThreadState == System.Threading.ThreadState.WaitSleepJoin ||
               writeThread.ThreadState == System.Threading.ThreadState.Suspended)
            {
                Logging.Impl.Info("MMFClient set workThreadEvent");
                workThreadEvent.Set();
            }
        }
    }
}
