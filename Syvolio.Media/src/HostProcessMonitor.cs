/*
 * Watches the host process by pid on a background thread and raises OnHostProcessExit when waiting
 * ends. Waiting ends when the host exits. It also ends at once if the pid cannot be opened; that
 * exception is logged, and the event is still raised because CheckHostProcess returns normally.
 * Subscribers must be attached before Start, and the event fires on the monitor thread.
 */
using BelvaTra.Log;
using System;
using System.Diagnostics;
using System.Threading;

namespace Syvolio.Media
{
    class HostProcessMonitor
    {
        private int _hostProcessId;
        Thread _checkThread;
        public event EventHandler OnHostProcessExit;

        public HostProcessMonitor(int pid)
        {
            _hostProcessId = pid;
        }

        public void Start()
        {
            _checkThread = new Thread(CheckThreadRun);
            // A background thread does not keep the process alive on its own.
            _checkThread.IsBackground = true;
            _checkThread.Start();
        }

        private void CheckHostProcess()
        {
            try
            {
                // GetProcessById throws if no process has that id, for example when the host has
                // already exited; WaitForExit then blocks with no timeout.
                Process.GetProcessById(_hostProcessId).WaitForExit();
            }
            catch (Exception ex)
            {
                //没找到进程直接返回
                Logging.Impl.Exception("CheckHostProcess exception : " + ex.Message);
                return;
            }
        }

        private void CheckThreadRun()
        {
            try
            {
                CheckHostProcess();

                //进程不存在，触发退出
                OnHostProcessExit?.Invoke(this, null);
            }
            catch(Exception e)
            {
                // Reached only when a subscriber of OnHostProcessExit throws.
                Logging.Impl.Exception("CheckThreadRun exception : " + e.Message);
                Trace.WriteLine("[Dev] HostProcessMonitor CheckThreadRun：" + e.Message);
            }
        }
    }
}
