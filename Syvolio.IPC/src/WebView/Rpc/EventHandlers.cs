/*
 * Maps each MessageType to one handler that turns an EventMessage into reply bytes. The OnHandle
 * variants wrap typed callbacks: they decode Contents as a Jce struct, call back, and for sync
 * messages re-encode the same object as the reply. HandleEvent finds the handler for an incoming
 * message and reports whether one ran and what it returned. The registration methods return this,
 * so calls can be chained.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Log;
using Syvolio.IPC.WebView.Args;
using Syvolio.IPC.WebView.Enums;
using Syvolio.IPC.WebView.Jce;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Rpc
{
    /**
     * 事件（消息）处理器
     */
    public class EventHandlers
    {
        public delegate byte[] EventHandlerDelegate(EventMessage message);
        public delegate void EventHandler<in T>(T content);

        private readonly Dictionary<MessageType, EventHandlerDelegate> _mEventHandlers =
            new Dictionary<MessageType, EventHandlerDelegate>();

        public EventHandlers OnHandleRaw(MessageType eventType, EventHandlerDelegate handler)
        {
            // Indexer assignment, so registering the same type again replaces the earlier handler.
            _mEventHandlers[eventType] = handler;

            return this;
        }

        public EventHandlers OnHandle(MessageType messageType, Action act)
        {
            return OnHandleRaw(messageType,
                message =>
                    {
                        act();
                        // Plain actions never produce reply bytes, so a sync caller receives a
                        // null result.
                        return null;
                    });
        }

        public EventHandlers OnHandle<T>(MessageType eventType, EventHandler<T> act) where T:JceStruct,new()
        {
            return OnHandleRaw(eventType,
                eventMessage =>
                    {
                        var content = JceSerializer.FromBytes<T>(eventMessage.Contents);
                        act(content);

                        // For sync messages, the decoded object is the reply, including any
                        // changes the callback made to it. Async messages get null.
                        return eventMessage.IsSyncMessage ? JceSerializer.ToBytes(content) : null;
                    });
        }

        /**
         * 处理简单消息(Jce对象中只存在一个值)
         *
         * @param messageType 消息类型
         * @param act 回调函数
         * @return 当前事件处理对象
         */
        public EventHandlers OnHandleSimple<T>(MessageType messageType, Action<T> act)
        {
            // The value travels wrapped in SimpleJceObject<T>, and the callback receives only its
            // Object.
            return OnHandle<SimpleJceObject<T>>(messageType,
                simpleJceObject => { act(simpleJceObject.Object); });
        }

        public HandleResult HandleEvent(EventMessage eventMessage)
        {
            var handleResult = new HandleResult
                    {
                        IsHandled = false,
                        Message = eventMessage,
                        Result = null
                    };

            if (!_mEventHandlers.ContainsKey(eventMessage.MessageType))
            {
                // No handler is registered: IsHandled stays false and Result stays null.
                return handleResult;
            }

            try
            {
                handleResult.Result = _mEventHandlers[eventMessage.MessageType](eventMessage);
                return handleResult;
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Handle Event Failed! event=>{eventMessage}, exception=>{ex}");
            }
            finally
            {
                // Runs after both return paths. handleResult is the object that is returned, so
                // callers see IsHandled true even when the handler threw and Result stayed null.
                handleResult.IsHandled = true;
            }

            return handleResult;
        }
    }
}
