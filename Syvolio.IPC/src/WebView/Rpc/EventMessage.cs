/*
 * Envelope for every message on the pipe, serialized as a Jce struct. MessageId is at tag 0, the
 * type as an int at tag 1, and the encoded content at tag 2. A MessageId above zero marks a
 * message whose sender waits for a reply. The factory methods encode a Jce object as Contents and
 * leave MessageId at 0.
 */
using Syvolio.IPC.WebView.Enums;
using Syvolio.IPC.WebView.Jce;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Rpc
{
    public class EventMessage : JceStruct
    {
        public EventMessage()
        {
            MessageType = MessageType.Unknown;
            Contents = null;
        }

        protected EventMessage(MessageType messageType)
        {
            MessageType = messageType;
            Contents = null;
        }

        /**
         * 事件唯一标识，如果事件标识大于零，表示接收方需要同步结果
         */
        public long MessageId { get; set; }

        /// <summary>
        /// Zero or negative ids are one-way messages. Messenger's counter hands out ids starting at
        /// 1.
        /// </summary>
        public bool IsSyncMessage => MessageId > 0;

        /**
         * 事件类型
         */
        public MessageType MessageType { get; set; }

        /// <summary>
        /// Bridges the enum and the int that the Jce stream writes and reads.
        /// </summary>
        public int MessageTypeVal
        {
            get => (int) MessageType;
            set => MessageType = (MessageType) value;
        }

        /**
         * 事件内容
         */
        public byte[] Contents { get; set; }


        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(MessageId, 0);
            outputStream.Write(MessageTypeVal, 1);
            outputStream.Write(Contents, 2);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            // Tags 0 and 1 are required when reading, while Contents at tag 2 may be absent.
            MessageId = inputStream.Read(MessageId, 0, true);
            MessageTypeVal = inputStream.Read(MessageTypeVal, 1, true);
            Contents = inputStream.Read(Contents, 2, false);
        }

        public static EventMessage OfMessage(MessageType messageType, JceStruct jceContent = null)
        {
            return new EventMessage
                   {
                       MessageType = messageType,
                       Contents = JceSerializer.ToBytes(jceContent)
                   };
        }

        public static EventMessage OfSimpleMessage<T>(MessageType messageType, T content)
        {
            return OfMessage(messageType, SimpleJceObject<T>.New(content));
        }

        public override string ToString()
        {
            return $"type={MessageType}, SyncId=>{MessageId}";
        }
    }
}
