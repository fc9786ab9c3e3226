/*
 * Reports whether an event message was handled, and carries the message itself, an optional result
 * payload and an exception text.
 */
using Syvolio.IPC.WebView.Rpc;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public class HandleResult : JceStruct
    {
        public EventMessage Message { get; set; }

        public bool IsHandled { get; set; }

        public byte[] Result { get; set; }

        public string Exception { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(IsHandled, 0);
            outputStream.Write(Message, 1);
            // The result is written at tag 2 only when IsHandled is true. ReadFrom reads that flag
            // first from tag 0 and looks for tag 2 only when the flag is set.
            if (IsHandled) outputStream.Write(Result, 2);
            outputStream.Write(Exception, 3, false);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            IsHandled = inputStream.Read(IsHandled, 0, true);
            Message = inputStream.Read(Message, 1, true);
            Result = IsHandled ? inputStream.Read(Result, 2, false) : null;
            Exception = inputStream.Read(Exception, 3, false);
        }

        public override string ToString()
        {
            return $"type={Message.MessageType}, isHandled=>{IsHandled}";
        }
    }
}
