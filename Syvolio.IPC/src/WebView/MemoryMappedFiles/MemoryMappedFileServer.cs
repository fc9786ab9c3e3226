/*
 * Receives paint frames from another process through a named shared-memory file. Start creates or
 * opens the mapping, a named mutex and a named connect event, then runs a background thread. That
 * thread waits once for the connect event and then loops: take the mutex, read one frame from the
 * start of the view, raise OnReceived if the frame has pixels, release the mutex. Stop only clears
 * the loop flag, and the thread frees every handle when it leaves the loop or fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using Syvolio.IPC.WebView.Args;
using Log = BelvaTra.Log.Logging;

namespace Syvolio.IPC.WebView.MemoryMappedFiles
{
    public class MemoryMappedFileServer
    {
        private MemoryMappedFile mmf;
        private MemoryMappedViewStream mmfstream;
        private Mutex mutex;
        private EventWaitHandle connectEvent;
        private Thread readThread;
        private byte[] readBuffer;


        private long capacity;
        private string name;

        /// <summary>
        /// Cleared by Stop. The thread checks it only at the top of each loop, so a pass already
        /// under way finishes first.
        /// </summary>
        private bool readThreadRunning = true;
        /// <summary>
        /// Becomes true after the first connect signal and is never cleared, so later passes go
        /// straight to the mutex.
        /// </summary>
        private bool connected = false;


        /// <summary>
        /// @filename : Global\Name(Windows) 全局唯一的内存映像文件名.(进程名?)
        /// </summary>
        public MemoryMappedFileServer(string filename, long size)
        {
            name = filename;
            capacity = size;
        }

        //初始化，并启动读取线程
        public void Start()
        {
            // Init rethrows its failure, so no read thread starts if the mapping or the handles
            // cannot be created.
            Init();
            readThread = new Thread(ReadThread);
            readThread.IsBackground = true;
            readThread.Start();
        }

        //关闭读取线程
        public void Stop()
        {
            try
            {
                readThreadRunning = false;
            }
            catch (Exception e)
            {
                Trace.WriteLine("[Rvk] MMFServer stop read thread exception : " + e.Message);
            }
        }

        //创建mmf和同步对象
        void Init()
        {
            try
            {
                // The mutex and the event take their names from the same base name plus fixed
                // suffixes, which is how another process can find all three objects.
                mmf = MemoryMappedFile.CreateOrOpen(name, capacity, MemoryMappedFileAccess.ReadWrite);
                mmfstream = mmf.CreateViewStream(0, capacity);
                Log.Impl.Info("mutex = " + name + "_mutex");
                mutex = new Mutex(false, name + "_mutex");
                // Manual reset: once signalled, the event stays set, and this class never resets
                // it.
                connectEvent = new EventWaitHandle(false, EventResetMode.ManualReset, name + "_connectEvent");
                readBuffer = new byte[0];
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("[Rvk] Error:创建文件映射server失败：{0}", e.Message));
                throw;
            }
        }

        void Uninit()
        {
            Log.Impl.Info("Enter");
            // Called only from the read thread when it ends, normally or on an exception, so the
            // handles are released on the thread that used them.
            if (connectEvent != null) connectEvent.Dispose();

            if (mutex != null) mutex.Dispose();

            if (mmfstream != null) mmfstream.Dispose();

            if (mmf != null) mmf.Dispose();
        }

        public event EventHandler<PaintBitUpdatedArgs> OnReceived;

        //读取函数，线程执行函数
        void ReadThread()
        {
            var mutexAcquired = false;
            try
            {
                while (readThreadRunning)
                {
                    Log.Impl.Info("MMFServer begin new loop");

                    //1.等待连接(connectEvent)
                    if (!connected)
                    {
                        Log.Impl.Info("MMFServer connectEvent.WaitOne() begin");
                        connectEvent.WaitOne();
                        connected = true;
                        Log.Impl.Info("MMFServer connectEvent.WaitOne() end");
                    }

                    Log.Impl.Info("MMFServer mutex.WaitOne() begin");
                    // The mutex is held for the whole read and for the OnReceived handlers, so any
                    // other holder of the same named mutex waits until the handlers return.
                    mutex.WaitOne();
                    mutexAcquired = true;
                    Log.Impl.Info("MMFServer mutex.WaitOne() end");

                    //3.读取数据
                    var buffer_reader = new BinaryReader(mmfstream);
                    // Frame layout from offset 0: width, height and payload length as 32-bit ints,
                    // then the payload bytes, then the dirty X, Y, W and H as 32-bit ints, then a
                    // 64-bit paint index. Example: a 4-byte payload puts dirty X at offset 16 and
                    // the index at offset 32.
                    var width = buffer_reader.ReadInt32();
                    var height = buffer_reader.ReadInt32();

                    var buffer_len = buffer_reader.ReadInt32();
                    readBuffer = buffer_reader.ReadBytes(buffer_len);

                    var dirtyX = buffer_reader.ReadInt32();
                    var dirtyY = buffer_reader.ReadInt32();
                    var dirtyW = buffer_reader.ReadInt32();
                    var dirtyH = buffer_reader.ReadInt32();
                    var paintIndex = buffer_reader.ReadInt64();
                    // Rewinding makes the next pass read its frame from offset 0 again.
                    mmfstream.Position = 0; // seek to 0

                    var paintArgs = new PaintBitUpdatedArgs
                    {
                        Buffer = readBuffer,
                        Width = width,
                        Height = height,
                        DirtyX = dirtyX,
                        DirtyY = dirtyY,
                        DirtyW = dirtyW,
                        DirtyH = dirtyH,
                        PaintIndex = paintIndex
                    };

                    if (buffer_len > 0)
                    {
                        Log.Impl.Info("MMFServer OnReceived PaintIndex:" + paintIndex);
                        OnReceived?.Invoke(this, paintArgs);
                    }


                    Log.Impl.Info($"MMFServer release mutex! PaintIndex={paintIndex}");
                    //5.解开互斥锁
                    mutex.ReleaseMutex();
                    mutexAcquired = false;
                }

                Log.Impl.Info("MMFServer ReadThread exit loop!");
                Uninit();
            }
            catch (Exception e)
            {
                // Releases the mutex only if this thread holds it, because ReleaseMutex called by
                // a thread that does not own the mutex throws.
                if (mutexAcquired) mutex.ReleaseMutex();

                Log.Impl.Exception("MMFServer readThread exception : " + e.Message);
                Trace.WriteLine("[Rvk] Error:文件映射内存读取数据异常：" + e.Message);
                // After an exception the loop does not restart; the handles are freed and the
                // thread ends.
                Uninit();
            }
        }
    }
}
