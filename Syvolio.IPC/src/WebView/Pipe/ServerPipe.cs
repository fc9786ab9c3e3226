/*
 * Server end of the pipe, built on PipeServer. The constructor wires the server's events and
 * creates the named pipe at once, so the object is live as soon as it is built. Received messages
 * are decoded as on the client side, and timeouts go straight to EventPipeClosed.
 */
using System;
using BelvaTra.Log;
using Wup;

namespace Syvolio.IPC.WebView.Pipe
{
    public class ServerPipe : BasicPipe
    {
        public ServerPipe(string pipeName, int unUsed)
        {
            _mPipeServer.EventConnected += OnPipeConnected;
            _mPipeServer.EventTimeout += OnClosePipe;
            _mPipeServer.EventBusiness += OnHandlePipeReadData;

            StartPipe(pipeName);
        }

        private void OnHandlePipeReadData(object sender, RecvArgs args)
        {
            try
            {
                // A decoding failure is logged and the message is dropped; the pipe is not closed.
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

        protected override void SendNotify(BelvoBex.SecBusiness req)
        {
            _mPipeServer.Send(req);
        }

        protected override bool IsPipeConnected()
        {
            // Counts as connected only when both the read direction and the write direction report
            // connected.
            return _mPipeServer.bReadConnected && _mPipeServer.bWriteConnected;
        }

        private void StartPipe(string pipeName)
        {
            _mPipeServer.CreatePipe(pipeName);
        }

        public void Close()
        {
            _mPipeServer.ClosePipe();
        }

        private readonly PipeServer _mPipeServer = new PipeServer();
    }
}
