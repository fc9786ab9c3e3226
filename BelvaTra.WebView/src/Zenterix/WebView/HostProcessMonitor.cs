/*
 * Watches the parent process on a background thread and raises OnHostProcessExit once it has
 * ended. Start creates the thread, and the event fires on that thread, so handlers must switch to
 * the UI thread themselves.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Zenterix.WebView.Enum;
using BelvaTra.Log;

namespace Zenterix.WebView
{
    class HostProcessMonitor
    {
        int hostProcessId;              //主进程ID
        Thread checkThread;             //监听线程

        public event EventHandler OnHostProcessExit;    //主进程退出事件

        public HostProcessMonitor(int pid)
        {
            hostProcessId = pid;
        }

        public void Start()
        {
            checkThread = new Thread(CheckThreadRun);
            // A background thread does not keep the process alive when it exits.
            checkThread.IsBackground = true;
            checkThread.Start();
        }

        private void CheckHostProcess()
        {
            Process process;
            try
            {
                process = Process.GetProcessById(hostProcessId);
            }
            catch (ArgumentException)
            {
                // No process has this id: the main client has already exited.
                return;
            }
            // Blocks this thread until the parent exits; the two-second pause then runs before the
            // event is raised.
            process.WaitForExit();
            Thread.Sleep(2000);
        }

        private void CheckThreadRun()
        {
            try
            {
                // If the id is already gone, CheckHostProcess returns at once with no pause and
                // the event fires immediately; if anything throws, the exception is logged and the
                // event is not raised.
                CheckHostProcess();
                if (OnHostProcessExit != null)
                    OnHostProcessExit(this, null);
            }
            catch(Exception ex)
            {
                Logging.Impl.Exception("CheckThreadRun exception : " + ex.Message);
                Trace.WriteLine("[Dev] HostProcessMonitor CheckThreadRun：" + ex.Message);
            }
        }
    }
}
