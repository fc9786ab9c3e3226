/*
 * Request/reply messaging over a BasicPipe. Outgoing EventMessages are Jce-encoded and written to
 * the pipe, and SendMessage stamps a positive id and blocks on the EventSynchronizer until the
 * matching reply arrives. Incoming bytes are decoded and dispatched through Handler. For a message
 * with a positive id, the HandleResult is posted back as RpcCallSyncRet. Arriving RpcCallSyncRet
 * messages are routed by the handler registered in the constructor into the synchronizer, which
 * wakes the waiting sender.
 */
using System;
using BelvaTra.Log;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Enums;
using Syvolio.IPC.WebView.Jce;
using Syvolio.IPC.WebView.Pipe;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Rpc
{
    public class Messenger
    {
        /**
         * 消息同步事件处理器
         */
        private readonly EventSynchronizer _eventSynchronizer = new EventSynchronizer();

        public EventHandlers Handler { get; } = new EventHandlers();

        /**
         * 同步消息的ID生成器
         */
        private long _syncMessageIdCounter;

        /// <summary>
        /// Each read advances the counter, so the first id is 1 and every id is positive, which
        /// marks the message as sync.
        /// </summary>
        private long SyncMessageId => ++_syncMessageIdCounter;

        /**
         * 处理事件结果
         *
         * @param args 带有事件结果的参数
         */
        private void OnReceiveEventResult(HandleResult args)
        {
            try
            {
                if (args != null)
                {
                    // The reply carries the original request, so its MessageId names the waiting
                    // sender. An unhandled request gives a null result.
                    _eventSynchronizer.OnSyncEvent(args.Message.MessageId, args.IsHandled ? args.Result : null);
                }
            }
            catch (Exception ex)
            {
                // Log Failed!
                Logging.Impl.Exception($"Failed To Receive Event Result! result=>{args}, exception=>{ex}");
            }
        }

        public Messenger()
        {
            // Replies arrive as ordinary messages of type RpcCallSyncRet; they are decoded as
            // HandleResult and fed to the synchronizer.
            Handler.OnHandle<HandleResult>(MessageType.RpcCallSyncRet, OnReceiveEventResult);
        }

        private BasicPipe _mPipe = null;

        /**
         * 连接对象使用的管道
         *
         * @param value 管道对象
         */
        public BasicPipe Pipe
        {
            set
            {
                // The earlier pipe's subscription is removed first, so each message is handled once.
                if (_mPipe != null)
                {
                    _mPipe.EventReadData -= OnPipeReadData;
                }
                _mPipe = value;
                if (_mPipe != null)
                {
                    _mPipe.EventReadData += OnPipeReadData;
                }
            }
        }

        private void OnPipeReadData(object sender, BasicPipe.PipeDataReadEventArgs args)
        {
            OnHandleEventMessage(args.DataBytes);
        }

        public bool IsConnected => _mPipe != null && _mPipe.IsConnected;

        /**
         * 发送同步消息
         *
         * @param message 事件对象
         * @param act     处理事件结果的回调
         * @return true 事件处理成功， false 事件处理失败
         */
        public bool SendMessage(EventMessage message, Action<byte[]> act)
        {
            // Without a connected pipe, nothing is sent and act is not called.
            if (_mPipe == null || !IsConnected)
            {
                Logging.Impl.Error($"Pipe Did not Connected! event=>{message}");
                return false;
            }

            // Set event Sync ID
            message.MessageId = SyncMessageId;

            // Write Package
            _mPipe?.WriteByteArray(JceSerializer.ToBytes(message));
            // Blocks up to 3 seconds. results is null on timeout, after Shutdown, or when the peer
            // had no handler. Write exceptions are not caught here and reach the caller, unlike in
            // PostMessage.
            var results = _eventSynchronizer.SyncEventResult(message.MessageId);

            // Do callback Function
            act?.Invoke(results);

            // true only means the message was written; the result passed to act may still be null.
            return true;
        }

        public bool SendEvent<T>(MessageType messageType, T args, Action<T> act) where T : JceStruct, new()
        {
            return SendMessage(EventMessage.OfMessage(messageType, args), bytes =>
                {
                    var result = JceSerializer.FromBytes<T>(bytes);
                    act(result);
                });
        }

        public void PostMessage(EventMessage message)
        {
            if (_mPipe == null || !IsConnected)
            {
                Logging.Impl.Error($"Pipe Did not Connected! event=>{message}");
                return;
            }

            try
            {
                // Write failures are logged and swallowed, so one-way messages give the caller no
                // error.
                _mPipe?.WriteByteArray(JceSerializer.ToBytes(message));
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Write Pipe Data Failed! event=>{message}, exception=>{ex}");
            }
        }

        /**
         * 停止事件处理
         */
        public void Shutdown()
        {
            // Wakes every SendMessage call that is still waiting, each with a null result.
            _eventSynchronizer.ShutDown();
        }

        private void OnHandleEventMessage(byte[] eventBytes)
        {
            EventMessage eventMessage = null;
            HandleResult handleResult = null;

            try
            {
                eventMessage = JceSerializer.FromBytes<EventMessage>(eventBytes);
                // HandleEvent catches handler exceptions itself, so this catch mainly sees
                // decoding failures.
                handleResult = Handler.HandleEvent(eventMessage);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"EventHandler Exception! exception=>{ex}");
            }
            finally
            {
                if (eventMessage != null)
                {
                    // Replies are built with OfMessage and so carry id 0. They are not sync and
                    // get no reply of their own, which keeps the exchange from looping.
                    if (eventMessage.IsSyncMessage)
                    {
                        PostMessage(EventMessage.OfMessage(MessageType.RpcCallSyncRet, handleResult));
                    }
                }
                else
                {
                    // An undecodable message still gets an RpcCallSyncRet in return, with no
                    // HandleResult inside.
                    PostMessage(EventMessage.OfMessage(MessageType.RpcCallSyncRet, null));
                }
            }
        }
    }
}
