/*
 * Holds two strings, app and playPath, as Jce tags 0 and 1. WriteTo and ReadFrom use the same tags
 * in the same order.
 */
namespace Syvolio.IPC.Taf.MediaSdk
{
    using Wup.Jce;
    using System;

    public class PublishEventArgs : JceStruct
    {
        public string app {get; set;}
        public string playPath {get;set;}
        override public void WriteTo(JceOutputStream outputStream) 
        {
            outputStream.Write(app, 0, false);
            outputStream.Write(playPath, 1, false);
        }

        /// <summary>
        /// Both tags are passed true, unlike the false given to each string in WriteTo.
        /// </summary>
        override public void ReadFrom(JceInputStream inputStream) 
        {
            this.app = inputStream.Read(this.app, 0, true);
            this.playPath = inputStream.Read(this.playPath, 1, true);
        }
        override public string ToString()
        {
            return "app=" + this.app
            + ", playPath=" + this.playPath
            ;
        }

    }

}
