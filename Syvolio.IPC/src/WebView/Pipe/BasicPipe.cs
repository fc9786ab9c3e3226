/*
 * Base for both pipe ends. WriteByteArray wraps outgoing bytes in a BelvoBex.SecBusiness and
 * passes it to the subclass's SendNotify. Subclasses report incoming data, connection and closing
 * through the protected On methods, which raise the public events. IsConnected asks the subclass.
 */
using System;
using BelvaTra.Log;

namespace Syvolio.IPC.WebView.Pipe
{
    public abstract class BasicPipe
    {
        public class PipeDataReadEventArgs : EventArgs
        {
            public byte[] DataBytes { get; set; }
        }

        public delegate void ReadPipeDataEventDelegate(object sender, PipeDataReadEventArgs args);

        public delegate void PipeConnectEventDelegate(object sender, EventArgs e);

        public delegate void PipeClosedEventDelegate(object sender, EventArgs e);

        public event ReadPipeDataEventDelegate EventReadData;
        public event PipeConnectEventDelegate EventPipeConnect;
        public event PipeClosedEventDelegate EventPipeClosed;

        public void WriteByteArray(byte[] contents)
        {
            // The bytes are copied into a new list, so later changes to contents do not alter the
            // outgoing message.
            var req = new BelvoBex.SecBusiness
                      {
                          vData = new System.Collections.Generic.List<byte>(contents)
                      };
            SendNotify(req);
        }

        protected abstract void SendNotify(BelvoBex.SecBusiness notifyContent);
        protected abstract bool IsPipeConnected();

        public bool IsConnected => IsPipeConnected();

        protected void OnReadPipeData(object sender, PipeDataReadEventArgs args)
        {
            try
            {
                EventReadData?.Invoke(sender, args);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Read Pipe Data Failed! dataLen=>{args?.DataBytes?.Length}, exception=>{ex}");
                // A subscriber that throws is logged and then treated as a closed pipe:
                // EventPipeClosed is raised with this object as sender.
                OnClosePipe(this, null);
            }
        }

        protected void OnClosePipe(object sender, EventArgs args)
        {
            Logging.Impl.Info("Pipe Closed!");

            EventPipeClosed?.Invoke(sender, args);
        }

        protected void OnPipeConnected(object sender, EventArgs args)
        {
            Logging.Impl.Info("Pipe Connected!");

            EventPipeConnect?.Invoke(sender, args);
        }
    }
}
