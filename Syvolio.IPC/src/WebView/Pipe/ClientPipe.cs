/*
 * Client end of the pipe, built on PipeClient. Connect starts the connection, and the client's
 * connect and timeout events keep the connected flag up to date. Each received message is decoded
 * from SecBusiness and raised as EventReadData with its payload bytes.
 */
using System;
using BelvaTra.Log;
using Wup;

namespace Syvolio.IPC.WebView.Pipe
{
    public class ClientPipe : BasicPipe
    {
        public ClientPipe(string serverName, string pipeName)
        {
            _pipeName = pipeName;

            // _mPipeClient comes from a field initializer, so it already exists when the
            // constructor body subscribes to it.
            _mPipeClient.EventConnected += OnHandlePipeConnected;
            _mPipeClient.EventTimeout += OnHandlePipeTimeout;
            _mPipeClient.EventBusiness += OnHandlePipeReadData;
        }

        private bool _mIsConnected;

        protected override bool IsPipeConnected()
        {
            return _mIsConnected;
        }

        private void OnHandlePipeConnected(object sender, EventArgs args)
        {
            _mIsConnected = true;
            OnPipeConnected(sender, args);
        }

        private void OnHandlePipeTimeout(object sender, EventArgs args)
        {
            // A timeout counts as a lost connection: the flag is cleared, the client is closed and
            // EventPipeClosed is raised.
            _mIsConnected = false;
            _mPipeClient.close();
            OnClosePipe(sender, args);
        }

        private void OnHandlePipeReadData(object sender, RecvArgs args)
        {
            try
            {
                // A message that fails to decode is logged and dropped, and the pipe stays open. A
                // subscriber failure in OnReadPipeData instead closes the pipe.
                var req = WupHelper.ByteToResp<BelvoBex.SecBusiness>(args.vData);
                var readArgs = new PipeDataReadEventArgs
                               {
                                   DataBytes = req.vData.ToArray()
                               };
                OnReadPipeData(sender, readArgs);
            }
            catch (Exception ex)
            {
                // Log Failed!
                Logging.Impl.Exception($"EventBusiness Handle Failed! exception=>{ex}");
            }
        }

        public void Connect()
        {
            _mPipeClient.Connect(_pipeName);
        }

        protected override void SendNotify(BelvoBex.SecBusiness req)
        {
            _mPipeClient.Send(req);
        }

        public void Close()
        {
            _mPipeClient.close();
        }

        private readonly PipeClient _mPipeClient = new PipeClient();
        private readonly string _pipeName;
    }
}
