/*
 * Picks a network adapter that has both sent and received bytes and returns its type name joined
 * directly to its adapter name, with no separator between them. Any exception yields an empty
 * string.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Syvolio.MsgMgr.Report
{
    public class NetInterface
    {
        public NetInterface()
        {
        }
        /// <summary>
        /// 获取有收发流量的网卡类型和名称
        /// </summary>
        public static string getNetName()
        {
            try
            {
                NetworkInterface netIfer = null;

                NetworkInterface[] nets = NetworkInterface.GetAllNetworkInterfaces();

                // Both bases stay at zero, so any adapter with nonzero traffic in both directions
                // qualifies, and the last one enumerated wins.
                long RecBase = 0;
                long SentBase = 0;

                foreach (NetworkInterface item in nets)
                {
                    if (item.GetIPStatistics().BytesSent > SentBase && item.GetIPStatistics().BytesReceived > RecBase)
                    {
                        netIfer = item;
                    }
                }

                if (netIfer != null)
                {
                   return  netIfer.NetworkInterfaceType.ToString()  + netIfer.Name;
                }
            }
            catch
            {
            }

            return "";
        }
    }
}
