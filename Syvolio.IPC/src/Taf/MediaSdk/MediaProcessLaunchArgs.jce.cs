/*
 * Carries five values, a pipe name, a host process id, an app id, an environment type and a user
 * agent, encoded as Jce tags 0 to 4. ReadFrom mirrors WriteTo tag for tag, so both sides must keep
 * the same numbering.
 */
namespace Syvolio.IPC.Taf.MediaSdk
{
    using Wup.Jce;
    using System;

    public class MediaProcessLaunchArgs : JceStruct
    {
        public string pipeName {get; set;}
        public int hostProcessId {get; set;}
        public int appId {get; set;}
        public int envType {get; set;}
        /**
         * UserAgent
         */
        public string sUa {get; set;}

        /// <summary>
        /// The integers take tags 1 to 3 between the two strings, so tag order does not group
        /// values by type.
        /// </summary>
        override public void WriteTo(JceOutputStream outputStream) 
        {
            outputStream.Write(this.pipeName, 0, false);
            outputStream.Write(this.hostProcessId, 1);
            outputStream.Write(this.appId, 2);
            outputStream.Write(this.envType, 3);
            outputStream.Write(this.sUa, 4, false);
        }

        override public void ReadFrom(JceInputStream inputStream) 
        {
            // The strings are read as optional, as WriteTo marks them, so a sender that leaves out
            // the pipe name or user agent is still decoded.
            this.pipeName = inputStream.Read(this.pipeName, 0, false);
            this.hostProcessId = inputStream.Read(this.hostProcessId, 1, true);
            this.appId = inputStream.Read(this.appId, 2, true);
            this.envType = inputStream.Read(this.envType, 3, true);
            this.sUa = inputStream.Read(this.sUa, 4, false);
        }
        /// <summary>
        /// Shows only the pipe name and the host process id, the latter labelled mainProcessId, and
        /// leaves out the other three fields.
        /// </summary>
        override public string ToString()
        {
            return "pipeName=" + this.pipeName
                + " mainProcessId=" + this.hostProcessId;
        }


        
    }

}
