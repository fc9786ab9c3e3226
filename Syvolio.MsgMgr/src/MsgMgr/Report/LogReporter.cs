/*
 * Sends a feedback request to a remote endpoint, takes the fbId value from its JSON reply, and
 * uploads all logs under that id through Logging.Impl. Before the upload the id is stored in
 * config under updatelog_feedback_id, and it is cleared on success, so toReportFromFeedBackId can
 * retry a pending upload on a later run. HttpPost makes the request with a 10-second timeout and
 * turns every failure into an empty string, which GetFeedfackId and GetArribute pass on as the "no
 * id" result. SchedulerBase is a TaskScheduler that runs queued tasks on a fixed set of dedicated
 * threads.
 */
using BelvaTra.Log;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace Syvolio.MsgMgr.Report
{
    class LogReporter
    {
        private static string _feedbackUrl = "http://filelog.example/addFeedBack?";
        private static SchedulerBase ReqAsyncScheduler = new SchedulerBase(2, ThreadPriority.Normal);

        public static async Task<bool> Report(string sDetail)
        {
            string feedbackId = await GetFeedfackId(sDetail);
            if (feedbackId != "")
            {
                Logging.Impl.Info("Update log file,get feedback id " + feedbackId + ".", null);
                // The id is stored before the upload starts, so if the upload fails or the process
                // stops partway, the id remains for toReportFromFeedBackId to pick up.
                Tools.setConfigValue("updatelog_feedback_id", feedbackId);
                bool? bRet = Logging.Impl.UploadAllLog(feedbackId);
                // UploadAllLog returns bool?; a null result counts as failure, just like false,
                // and the id stays stored for a retry.
                if (bRet == true)
                {
                    Tools.setConfigValue("updatelog_feedback_id", "");
                }
                return bRet == true;
                
            }

            Logging.Impl.Error("Update log file,get feedback id Failed.", null);
            return false;
           

        }
        /// <summary>
        /// Returns at once: the upload runs on a new lowest-priority thread, so a caller awaiting
        /// this waits only for the config read.
        /// </summary>
        public static async Task toReportFromFeedBackId()
        {
            string sFedbackId = Tools.getConfigValue("updatelog_feedback_id");
            if (sFedbackId != "")
            {
                new Thread(() =>
                {
                    System.Threading.Tasks.Task.Delay(5000).Wait();
                    Logging.Impl.Info("Update log file,get feedback id " + sFedbackId + ".", null);
                    Logging.Impl.UploadAllLog(sFedbackId);
                    // The stored id is cleared whatever UploadAllLog returns, so a pending upload
                    // is retried this way only once.
                    Tools.setConfigValue("updatelog_feedback_id", "");
                   
                })
                { Priority = ThreadPriority.Lowest }.Start();
            }

        }
        private static async Task<string>GetFeedfackId(string sDetail)
        {
            try
            {
                // The detail text is URL-escaped; the user id fills both uid and anchorId, and a
                // missing entry assembly leaves appVersion empty.
                string sReq = string.Format(_feedbackUrl + "fbType=other&fbDetails={0}&uid={1}&appVersion={2}&deviceType=8&appId=8000&anchorId={3}&ssid={4}",
                    Uri.EscapeDataString(sDetail),
                    LoginImpl.Instance.m_lUid,
                    System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version,
                    LoginImpl.Instance.m_lUid,
                    MyLiveInfo.Instance.lRoomId);
                string sRsp = await HttpPost(sReq, "");
                return GetArribute(sRsp, "fbId");
            }
            catch 
            {

            }
            // Any exception, whether from building the query or from the request, falls through to
            // this empty result.
            return "";
        }

        /// <summary>
        /// Reads one flat value by string search rather than by JSON parsing. For
        /// {"code":0,"fbId":"123","x":1} and key fbId, it cuts after "fbId":, strips every quote to
        /// get 123,x:1}, and returns the text before the first comma, which is 123. When the key
        /// comes last, the closing brace ends the value instead; a missing key or any error gives
        /// "".
        /// </summary>
        private static string GetArribute(string json, string key)
        {
            try
            {
                key = string.Format("\"{0}\":", key);
                int iStart = json.IndexOf(key);
                if (iStart < 0)
                {
                    return "";
                }
                json = json.Substring(iStart + key.Length);
                json = json.Replace("\"", "");
                iStart = json.IndexOf(",");
                if (iStart < 0)
                {
                    iStart = json.IndexOf("}");
                }
                if (iStart < 0)
                {
                    return "";
                }

                return json.Substring(0, iStart);
            }

            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Posts to url with no request body and returns the response text. It returns "" on a
        /// non-success status, on the 10-second timeout and on any other exception.
        /// </summary>
        public static async Task<string> HttpPost(string url,string postDataStr)
        {
            try
            {
                string result = "";
                try
                {
                    using (var http = new HttpClient())
                    {
                        http.Timeout = TimeSpan.FromSeconds(10);
                        using (var response = await http.PostAsync(url, null))
                        {
                            if (response.IsSuccessStatusCode)
                            {
                                result = await response.Content.ReadAsStringAsync();
                            }
                        }
                    }
                }
                catch
                {

                }
                return result;
            }
            catch (Exception e)
            {

                Debugger.Log(3, null, $"[[ZenterixLog] HttpPost error:{e.Message}]");
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Task scheduler whose tasks run only on the threads its constructor starts, taken in
    /// first-in-first-out order from a blocking queue.
    /// </summary>
    class SchedulerBase : TaskScheduler
    {
        readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();

        public SchedulerBase(int iThreads, ThreadPriority priority)
        {
            try
            {
                for (int i = 0; i < iThreads; i++)
                {
                    // The threads are background threads, so they do not keep the process alive at
                    // exit.
                    new Thread(DoRun) { IsBackground = true, Priority = priority }.Start();
                }
            }
            catch
            {

            }
        }

        void DoRun()
        {
            try
            {
                Task t;
                // Blocks until a task is queued; the loop ends only if the collection is marked
                // complete for adding.
                while (m_queue.TryTake(out t, Timeout.Infinite))
                {
                    // Swallowing here keeps one failing task from ending this worker thread.
                    try
                    {
                        // 执行任务  
                        TryExecuteTask(t);
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the live queue, so the list of pending tasks reflects the current queue.
        /// </summary>
        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return m_queue;
        }

        protected override void QueueTask(Task task)
        {
            // 添加新任务  
            m_queue.Add(task);
        }

        /// <summary>
        /// Inline execution is refused, so a task queued here is not run on the thread that waits
        /// for it.
        /// </summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }
    }

}
