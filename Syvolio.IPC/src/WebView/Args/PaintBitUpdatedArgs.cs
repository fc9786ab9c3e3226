/*
 * Holds one rendered frame: the pixel buffer, the full width and height, the dirty rectangle that
 * changed, and a 64-bit paint index. It is serialized at tags 0 to 7 in the same order the fields
 * are declared. On read, every tag is required, so a sender must write all eight fields,
 * PaintIndex included. The memory-mapped reader fills it through an object initializer that
 * includes PaintIndex.
 */
using System;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    /// <summary>
    /// One rendered frame with its dirty rectangle and the paint index read from shared memory.
    /// </summary>
    public class PaintBitUpdatedArgs : EventMessageArgs
    {
        public PaintBitUpdatedArgs()
        {
        }

        /// <summary>
        /// PaintIndex is not a parameter here, so it stays 0 unless it is set afterwards.
        /// </summary>
        public PaintBitUpdatedArgs(byte[] buffer, int width, int height, int dirtyX, int dirtyY, int dirtyW, int dirtyH)
        {
            Buffer = buffer;
            Width = width;
            Height = height;
            DirtyX = dirtyX;
            DirtyY = dirtyY;
            DirtyW = dirtyW;
            DirtyH = dirtyH;
        }

        public byte[] Buffer { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int DirtyX { get; set; }

        public int DirtyY { get; set; }

        public int DirtyW { get; set; }

        public int DirtyH { get; set; }

        public long PaintIndex { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Buffer, 0);
            _os.Write(Width, 1);
            _os.Write(Height, 2);
            _os.Write(DirtyX, 3);
            _os.Write(DirtyY, 4);
            _os.Write(DirtyW, 5);
            _os.Write(DirtyH, 6);
            _os.Write(PaintIndex, 7);
        }

        /// <summary>
        /// Reading fails if any of tags 0 to 7 is missing, since each Read passes true.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            Buffer = _is.Read(Buffer, 0, true);
            Width = _is.Read(Width, 1, true);
            Height = _is.Read(Height, 2, true);
            DirtyX = _is.Read(DirtyX, 3, true);
            DirtyY = _is.Read(DirtyY, 4, true);
            DirtyW = _is.Read(DirtyW, 5, true);
            DirtyH = _is.Read(DirtyH, 6, true);
            PaintIndex = _is.Read(PaintIndex, 7, true);
        }
    }
}
