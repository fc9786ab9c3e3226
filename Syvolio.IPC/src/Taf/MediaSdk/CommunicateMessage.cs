/*
 * Carries an integer id and a raw byte payload as a Jce struct, with the id at tag 0 and the
 * payload at tag 1, and reads both back from those tags.
 */
using Wup.Jce;

namespace Syvolio.IPC.Taf.MediaSdk
{
    public class CommunicateMessage : JceStruct
    {
        public int id { get; set; }

        public byte[] data { get; set; }

        public override void WriteTo(JceOutputStream outputStream)
        {
            outputStream.Write(id, 0);
            outputStream.Write(data, 1);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            id = inputStream.Read(id, 0, true);
            data = inputStream.Read(data, 1, true);
        }


        /// <summary>
        /// Prints only the id, so logging a message never dumps its payload bytes.
        /// </summary>
        public override string ToString()
        {
            return $"id={id}";
        }
    }
}
