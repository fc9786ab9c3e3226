/*
 * Holds two strings, pushUrl and pushKey, as Jce tags 0 and 1, written and read in the same order.
 */
namespace Syvolio.IPC.Taf.MediaSdk
{
    using Wup.Jce;
    using System;

    public class RtmpPushUrlEventArgs : JceStruct
    {
        public string pushUrl {get; set;}
        public string pushKey {get; set;}
        override public void WriteTo(JceOutputStream outputStream) 
        {
            outputStream.Write(pushUrl, 0, false);
            outputStream.Write(pushKey, 1, false);
        }

        /// <summary>
        /// Both tags are passed true, unlike the false each string gets in WriteTo.
        /// </summary>
        override public void ReadFrom(JceInputStream inputStream) 
        {
            this.pushUrl = inputStream.Read(this.pushUrl, 0, true);
            this.pushKey = inputStream.Read(this.pushKey, 1, true);
        }
        override public string ToString()
        {
            return "pushUrl=" + this.pushUrl
            + ", pushKey=" + this.pushKey
            ;
        }

    }

}
