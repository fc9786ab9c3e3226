/*
 * Event argument holding one received pipe message's raw bytes in vData.
 */
using System;

namespace Syvolio.IPC
{
    /// <summary>
    /// 接收管道数据参数
    /// </summary>
    public class RecvArgs : EventArgs
    {
        public byte[] vData { get; set; }
    }
}
