/*
 * Plain event arguments holding a single settable ExitExecution flag; unlike its neighbours, it is
 * not a Jce struct.
 */
using System;

namespace Syvolio.IPC.WebView.Args
{
    public class SynchronizeEventArgs : EventArgs
    {
        public bool ExitExecution { get; set; }
    }
}
