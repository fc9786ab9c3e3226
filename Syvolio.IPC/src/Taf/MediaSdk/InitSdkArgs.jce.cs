/*
 * Carries eleven values (ids, strings, a room number, two directories, an environment type and a
 * report address) and converts them to and from the Jce tagged format. WriteTo puts each property
 * under a fixed tag from 0 to 10, and ReadFrom reads the same tags back into the same properties.
 * Both methods, and whatever process sits on the other end, must agree on every tag number and
 * type, or values land in the wrong fields.
 */
namespace Syvolio.IPC.Taf.MediaSdk
{
    using Wup.Jce;
    using System;

    public class InitSdkArgs : JceStruct
    {
        public int sdkAppId {get; set;}
        public long uid {get; set;}
        public string ua {get; set;}
        public string mediaSdkToken {get; set;}
        public string pushCode {get; set;}
        public string guid {get; set;}
        public long roomId {get; set;}
        public string logDir {get; set;}
        public string cacheDir {get; set;}
        public int envType {get; set;}
        public string reportUrl {get; set;}
        
        /// <summary>
        /// Tags follow declaration order, 0 for sdkAppId through 10 for reportUrl. Changing a tag
        /// here without the same change in ReadFrom and on the peer breaks decoding of that field.
        /// </summary>
        override public void WriteTo(JceOutputStream outputStream) 
        {
            outputStream.Write(this.sdkAppId, 0);
            outputStream.Write(this.uid, 1);
            outputStream.Write(this.ua, 2, false);
            outputStream.Write(this.mediaSdkToken, 3, false);
            outputStream.Write(this.pushCode, 4, false);
            outputStream.Write(this.guid, 5, false);
            outputStream.Write(this.roomId, 6);
            outputStream.Write(this.logDir, 7, false);
            outputStream.Write(this.cacheDir, 8, false);
            outputStream.Write(this.envType, 9);
            outputStream.Write(this.reportUrl, 10, false);
        }

        /// <summary>
        /// Each Read gets the property's current value, whose type picks the matching overload.
        /// Every tag here is passed true, whereas MediaProcessLaunchArgs passes false for its
        /// strings.
        /// </summary>
        override public void ReadFrom(JceInputStream inputStream) 
        {
            this.sdkAppId = inputStream.Read(this.sdkAppId, 0, true);
            this.uid = inputStream.Read(this.uid, 1, true);
            this.ua = inputStream.Read(this.ua, 2, true);
            this.mediaSdkToken = inputStream.Read(this.mediaSdkToken, 3, true);
            this.pushCode = inputStream.Read(this.pushCode, 4, true);
            this.guid = inputStream.Read(this.guid, 5, true);
            this.roomId = inputStream.Read(this.roomId, 6, true);
            this.logDir = inputStream.Read(this.logDir, 7, true);
            this.cacheDir = inputStream.Read(this.cacheDir, 8, true);
            this.envType = inputStream.Read(this.envType, 9, true);
            this.reportUrl = inputStream.Read(this.reportUrl, 10, true);
            
        }
        /// <summary>
        /// Joins all eleven fields in tag order, including mediaSdkToken, as name=value pairs
        /// separated by commas.
        /// </summary>
        override public string ToString()
        {
            return "sdkAppId=" + this.sdkAppId
                + ", uid=" + this.uid
                + ", ua=" + this.ua
                + ", mediaSdkToken=" + this.mediaSdkToken
                + ", pushCode=" + this.pushCode
                + ", guid=" + this.guid
                + ", roomId=" + this.roomId
                + ", logDir=" + this.logDir
                + ", cacheDir=" + this.cacheDir
                + ", envType=" + this.envType
                + ", reportUrl=" + this.reportUrl;

                
        }

    }

}
