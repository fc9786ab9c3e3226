/*
 * Samples CPU and memory load for the whole machine, for the current process, and for the process
 * whose id is in DataCenter.Instance.lObsProcessId, and keeps the latest figures in fields.
 * update() takes a fresh sample: per-process figures come from PerformanceCounter objects that are
 * created on first use and kept, and machine memory comes from WMI queries. The get methods only
 * return figures from the last update and never sample, so callers call update() first. The
 * constructor starts a thread that takes one sample ten seconds later.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.Threading;
using System.Timers;
using Syvolio.MsgMgr.Info;

namespace Syvolio.MsgMgr
{
    public class TerminalInfo
    {
        System.Timers.Timer _tm = new System.Timers.Timer();

        public TerminalInfo()
        {
            _thread = new Thread(() =>
            {
                Thread.Sleep((10) * 1000);
                // A rate counter such as % Processor Time reads 0 on its first NextValue, so this
                // early sample lets the next update return a real value.
                update();
            });
            _thread.Start();
        }

        private float iAllProcessMemValue;
        private float iAllProcessCpuValue;
        private float iCurrentProcessMemValue;
        private float iCurrentProcessCpuValue;

        private float iOBSProcessMemValue;
        private float iOBSProcessCpuValue;

        private float PhysicalMemory;

        PerformanceCounter allCpu;
        PerformanceCounter allMem;

        PerformanceCounter curMem;
        PerformanceCounter curCpu;

        PerformanceCounter obsMem;
        PerformanceCounter obsCpu;
        private Thread _thread;

        private const int KbDiv = 1024;
        private const int MbDiv = 1048576;
        private const int GbDiv = 1073741824;

        /// <summary>
        /// Fills both values for one process and returns false when the process is gone or the
        /// counters fail. The counters are created once, by process name, and kept through the ref
        /// parameters, so each later NextValue covers the time since the previous update. Memory is
        /// private working set in MB, and CPU is divided by the core count, so 200% on an 8-core
        /// machine reports 25.
        /// </summary>
        private bool processPrc(int processId, ref float iCpuValue, ref PerformanceCounter pCountCpu, ref float iMemValue, ref PerformanceCounter pCountMem)
        {
            Process process = null;
            try
            {
                process = Process.GetProcessById(processId);
            }
            catch
            {
            }
            // Only the Process object is disposed; the counters it named stay in use.
            using (Process p = process)
            {
                if (p == null)
                {
                    iCpuValue = 0f;
                    iMemValue = 0f;
                    return false;
                }
                try
                {
                    if (pCountMem == null)
                    {
                        pCountMem = new PerformanceCounter("Process", "Working Set - Private", p.ProcessName); // 工作集(进程使用的内存)  

                    }
                    if (pCountCpu == null)
                    {
                        pCountCpu = new PerformanceCounter("Process", "% Processor Time", p.ProcessName);  // CPU
                    }

                    iMemValue = pCountMem.NextValue() / MbDiv;
                    iCpuValue = pCountCpu.NextValue() / Environment.ProcessorCount;
                }
                catch
                {
                    // On counter failure the previous values stay in place.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Machine CPU comes from the _Total processor counter, and the memory figure is the
        /// used-RAM percentage; any error leaves the previous values.
        /// </summary>
        void allPrcs()
        {
            try
            {

                if (allCpu == null)
                {
                    allCpu = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                }
                if (allMem == null)
                {
                    allMem = new PerformanceCounter("Memory", "Available MBytes");
                }

                iAllProcessCpuValue = allCpu.NextValue();
                iAllProcessMemValue = (float)GetMemoryUsedRate();
            }
            catch
            {
            }

        }

        /// <summary>
        /// WMI reports FreePhysicalMemory in kilobytes, so it is scaled to bytes and then to whole
        /// MB by integer division. It returns 0 when no instance has the property; WMI errors
        /// propagate to the caller.
        /// </summary>
        long GetMemoryAvailable()
        {

            long availablebytes = 0;
            using ManagementClass mos = new ManagementClass("Win32_OperatingSystem");
            using ManagementObjectCollection moc = mos.GetInstances();
            foreach (ManagementObject mo in moc)
            {

                if (mo["FreePhysicalMemory"] != null)
                {

                    availablebytes = KbDiv * long.Parse(mo["FreePhysicalMemory"].ToString());

                }

            }


            return availablebytes / MbDiv;

        }
        double GetMemoryUsed()
        {

            try
            {


                float iAvailable = GetMemoryAvailable();


                return (double)(PhysicalMemory - iAvailable);
            }
            catch { }
            return 0;
        }

        /// <summary>
        /// Total RAM in whole MB, for example 17179869184 bytes gives 16384; a WMI failure or a
        /// missing value gives 0.
        /// </summary>
        public long GetPhysicalMemory()
        {
            long PhysicalMemory = 0;

            try
            {


                using ManagementClass mos = new ManagementClass("Win32_ComputerSystem");
                using ManagementObjectCollection moc = mos.GetInstances();
                foreach (ManagementObject mo in moc)
                {

                    if (mo["TotalPhysicalMemory"] != null)
                    {

                        PhysicalMemory = long.Parse(mo["TotalPhysicalMemory"].ToString()) / MbDiv;
                        break;
                    }
                }

            }
            catch { }

            return PhysicalMemory;
        }

        /// <summary>
        /// Used RAM as a percentage: with 16384 MB total and 4096 MB free, (16384 − 4096) / 16384 ×
        /// 100 = 75. A zero total or any error gives 0.
        /// </summary>
        double GetMemoryUsedRate()
        {

            try
            {


                float iPhysicalMemory = GetPhysicalMemory();


                float iAvailable = GetMemoryAvailable();

                if (iPhysicalMemory == 0)
                {
                    return 0;
                }
                return Convert.ToDouble((double)(iPhysicalMemory - iAvailable) / iPhysicalMemory * 100);
            }
            catch { }

            return 0;
        }

        /// <summary>
        /// Samples the current process, then the tracked process, then the machine totals.
        /// lObsProcessId is cast to int, and if no process has that id its two values drop to 0.
        /// </summary>
        public void update()
        {
            try
            {

                processPrc(Process.GetCurrentProcess().Id, ref iCurrentProcessCpuValue, ref curCpu, ref iCurrentProcessMemValue, ref curMem);

                processPrc((int)DataCenter.Instance.lObsProcessId, ref iOBSProcessCpuValue, ref obsCpu, ref iOBSProcessMemValue, ref obsMem);

                allPrcs();
            }
            catch { }
        }

        public float getNextAllProcessMemValue()
        {
            return iAllProcessMemValue;
        }

        public float getNextAllProcessCpuValue()
        {
            return iAllProcessCpuValue;
        }

        public float getNextCurProcessCpuValue()
        {
            return iCurrentProcessCpuValue;
        }

        public float getNextCurProcessMenValue()
        {
            return iCurrentProcessMemValue;
        }


        public float getNextObsProcessCpuValue()
        {
            return iOBSProcessCpuValue;
        }

        public float getNextObsProcessMenValue()
        {
            return iOBSProcessMemValue;
        }
    }
}
