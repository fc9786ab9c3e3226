/*
 * Frames byte payloads for a pipe and reads them back. Frame puts a 4-byte length in front of the
 * payload, and that length counts the header itself. GenerateReadArgsFromStream reads that header
 * and then collects exactly the remaining bytes into a ReadArgs. Both sides use BitConverter, so
 * the header uses the machine's own byte order. The reader returns null for a short header, for a
 * length below 4, for a stream that ends early, or for any exception, which it logs.
 */
using System;
using System.IO;
using System.IO.Pipes;
using BelvaTra.Log;

namespace Syvolio.IPC
{
    /// <summary>
    /// Read对象传递的参数
    /// </summary>
    public class ReadArgs : EventArgs
    {
        /// <summary>
        /// Upper bound for the reusable read buffer. The payload collects in the MemoryStream, so a
        /// large declared length does not allocate a buffer of that size up front.
        /// </summary>
        private const int ReadChunkSize = 81920;

        /// <summary>
        /// Gets or sets 本次读取到的数据
        /// </summary>
        public byte[] ByteBuf { get; set; }

        /// <summary>
        /// One frame as GenerateReadArgsFromStream reads it: the 4-byte length, counting itself,
        /// then the bytes.
        /// </summary>
        public static byte[] Frame(byte[] bytes)
        {
            var frame = new byte[bytes.Length + 4];
            // Example: a 10-byte payload gives a 14-byte frame whose header holds 14.
            BitConverter.GetBytes(frame.Length).CopyTo(frame, 0);
            bytes.CopyTo(frame, 4);
            return frame;
        }

        public static ReadArgs GenerateReadArgsFromStream(PipeStream stream)
        {
            try
            {
                var headIntBuffer = new byte[4];

                if (stream.Read(headIntBuffer, 0, 4) != 4)
                {
                    return null;
                }

                var dataLen = BitConverter.ToInt32(headIntBuffer, 0);

                // A header of 14 gives 10 payload bytes. A header of 4 gives none, so the loop is
                // skipped and ByteBuf is an empty array.
                var readDataBytesLen = dataLen - 4;

                if (readDataBytesLen < 0)
                {
                    return null;
                }

                using (var received = new MemoryStream())
                {
                    var chunk = new byte[Math.Min(readDataBytesLen, ReadChunkSize)];

                    var remaining = readDataBytesLen;

                    while (remaining > 0)
                    {
                        // Read may return fewer bytes than asked for, so the loop repeats until
                        // nothing remains. A return of 0 means the stream ended mid-frame.
                        var readLen = stream.Read(chunk, 0, Math.Min(remaining, chunk.Length));
                        if (readLen <= 0)
                        {
                            return null;
                        }

                        received.Write(chunk, 0, readLen);
                        remaining -= readLen;
                    }

                    var args = new ReadArgs
                               {
                                   ByteBuf = received.ToArray()
                               };

                    return args;
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Read Args Failed! exception=>{ex}");
                return null;
            }
        }
    }
}
