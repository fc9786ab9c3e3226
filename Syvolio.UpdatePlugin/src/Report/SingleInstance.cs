/*
 * Builds telemetry events and sends them as HTTP GET requests to a fixed reporting URL. The
 * constructor reads network adapter, processor, base board and disk identifiers through WMI into
 * static fields, joins them with the current Windows account name, and stores the MD5 hex of that
 * string as a machine id shared by all instances. Each instance also appends its own session id to
 * its copy of the URL. NormalEvent adds the machine id, event key, parameters, timestamp and
 * optional description to that URL and passes it to HttpReport, which sends the request and
 * discards the response. Exceptions in each of these steps are caught and ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Net;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace Syvolio.UpdatePlugin.Report
{
    public class SingleInstance
    {
        /// <summary>
        /// Base query string; the constructor appends "&amp;session_id=" once, so an instance keeps
        /// one session id for its lifetime.
        /// </summary>
        private string _reportUrl = "http://ylog.telemetry.example/d.gif?act=/event&dty=outlive&rid=ods_action_log&cha=offical&pro=pc_exepush";
        private string sSessionID = "";
        /// <summary>
        /// These fields are static, so each constructor call sets them again, along with the
        /// machine id that every instance reads.
        /// </summary>
        private static string sMacString = "";
        private static string sCpuString = "";
        private static string sBordString = "";
        private static string sDiskString = "";
        private static string sMachineId = "";

        public SingleInstance()
        {
            _initMidString();
            // The parts are joined with no separators, and any part left empty by a failed query
            // simply drops out before hashing.
            sMachineId = sMacString + sCpuString + sDiskString + sBordString + WindowsIdentity.GetCurrent().Name;
            sMachineId = GetStringMD5(sMachineId);
            // A GUID string followed directly by the tick count, so the length is 36 plus the
            // number of tick digits.
            sSessionID = System.Guid.NewGuid().ToString() + System.DateTime.Now.Ticks.ToString();
            _reportUrl = _reportUrl + "&session_id=" + sSessionID;
        }
        /// <summary>
        /// All four queries share one try block, so an exception in an earlier query skips the
        /// later ones and leaves their fields as they were.
        /// </summary>
        private static void _initMidString()
        {
            #region _initMidString
            try
            {
                ManagementClass mcNet = new ManagementClass("Win32_NetworkAdapterConfiguration");
                if (mcNet != null)
                {
                    ManagementObjectCollection moc = mcNet.GetInstances();
                    if (moc != null)
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            // Only IP-enabled adapters are read; the first with a non-empty MAC
                            // address ends the loop.
                            if ((bool)mo["IPEnabled"])
                            {
                                sMacString = mo["MacAddress"].ToString();
                                if (sMacString.Length > 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                ManagementClass mcCpu = new ManagementClass("win32_processor");
                if (mcCpu != null)
                {
                    ManagementObjectCollection moc = mcCpu.GetInstances();
                    if (moc != null)
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            // The first processor with a non-empty id is kept.
                            sCpuString = mo.Properties["processorid"].Value.ToString();
                            if (sCpuString.Length > 0)
                            {
                                break;
                            }
                        }
                    }
                }

                ManagementClass mcBoard = new ManagementClass("Win32_BaseBoard");
                if (mcBoard != null)
                {
                    ManagementObjectCollection moc = mcBoard.GetInstances();
                    if (moc != null)
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            // The serial is appended to the field, and the loop stops once the
                            // field is non-empty.
                            sBordString += mo.Properties["SerialNumber"].Value.ToString();
                            if (sBordString.Length > 0)
                            {
                                break;
                            }
                        }
                    }
                }

                ManagementObjectSearcher mcDisk = new ManagementObjectSearcher();
                if (mcDisk != null)
                {
                    // Only PNPDeviceID and Signature are requested, with an empty condition, so
                    // every disk drive matches.
                    mcDisk.Query = new SelectQuery("Win32_DiskDrive", "", new string[] { "PNPDeviceID", "Signature" });
                    ManagementObjectCollection moc = mcDisk.Get();
                    if (moc != null)
                    {
                        ManagementObjectCollection.ManagementObjectEnumerator mcEnum = moc.GetEnumerator();
                        if (mcEnum != null)
                        {
                            // Only the first enumerated drive is read, and its trimmed signature
                            // is used when present.
                            mcEnum.MoveNext();
                            ManagementBaseObject mbo = mcEnum.Current;
                            if (mbo != null && mbo.Properties["signature"] != null)
                            {
                                if (mbo.Properties["signature"].Value != null)
                                {
                                    sDiskString = mbo.Properties["signature"].Value.ToString().Trim();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
            #endregion
        }
        public void NormalEvent(string sEventKey, string sDesc, List<Tuple<string, string>> param)
        {
            try
            {
                // The event key comes first, and each parameter is added as "&name=value" with the
                // value escaped. A null list sends the key alone.
                string sParams = sEventKey;
                if (param != null)
                {
                    foreach (var kvp in param)
                    {
                        sParams = sParams + "&" + kvp.Item1 + "=" + Uri.EscapeDataString(kvp.Item2);
                    }
                }

                // The eid field receives the key followed by the raw "&name=value" pairs, so each
                // parameter arrives as its own query field. ati is local time as yyyyMMddHHmmss.
                string sLog = string.Format("{0}&mid={1}&eid={2}&ati={3:yyyyMMddHHmmss}", _reportUrl, sMachineId, sParams, DateTime.Now);
                if (!string.IsNullOrEmpty(sDesc))
                {
                    sLog += "&eid_desc=" + Uri.EscapeDataString(sDesc);
                }
                // Any failure while building or sending is swallowed, so the caller gets no sign
                // that the event was lost.
                HttpReport(sLog);
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Sends one GET with a 3000 ms timeout and reads the body to the end only to finish the
        /// exchange. Null or empty input returns without a request. GetResponse throws WebException
        /// for error statuses, and that exception is caught here.
        /// </summary>
        public static void HttpReport(string sReport)
        {
            #region Http Report
            try
            {
                if (string.IsNullOrEmpty(sReport)) return;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sReport);
                request.Method = "GET";
                request.Timeout = 3000; 
                using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using StreamReader sr = new StreamReader(response.GetResponseStream());
                sr.ReadToEnd(); 
                response.Close();
                sr.Close();
            }
            catch (Exception)
            { }
            #endregion
        }

        /// <summary>
        /// Returns the lowercase hex MD5 of the UTF-8 bytes: "x2" turns the 16 hash bytes into 32
        /// characters. Empty input gives an empty string, and if hashing throws, the input is
        /// returned unchanged.
        /// </summary>
        private static string GetStringMD5(string OriString)
        {
            try
            {
                if (OriString.Length == 0) return "";
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] temp = md5.ComputeHash(UTF8Encoding.UTF8.GetBytes(OriString));
                StringBuilder str = new StringBuilder();
                for (int i = 0; i < temp.Length; i++)
                {
                    str.Append(temp[i].ToString("x2"));
                }
                return str.ToString();
            }
            catch (Exception)
            { }
            return OriString;
        }
    }
}
