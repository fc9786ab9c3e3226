// Stand-in for the maker's logging framework: BelvaTra.Log.Logging.Impl writes through log4net
// into %AppData%\<app>\log\<start time>\<module>.log, and uploads those files to the log server
// (reached at http://filelog.example, a stand-in server here).
using System;
using System.IO;
using System.Net.Http;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using log4net.Repository;

namespace BelvaTra.Log
{
    public class Logging
    {
        public static Logging Impl { get; } = new Logging();

        public const string LogServer = "http://filelog.example/uploadLog";

        private ILog _log;
        private ILoggerRepository _repository;

        /// <summary>The folder of this run's log files; null until logging starts.</summary>
        public string LogFolder { get; private set; }

        internal void Start(string app, string module)
        {
            Stop();
            LogFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                app, "log", DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            Directory.CreateDirectory(LogFolder);
            PatternLayout layout = new PatternLayout("%date [%thread] %-5level %message%newline");
            layout.ActivateOptions();
            FileAppender appender = new FileAppender
            {
                File = Path.Combine(LogFolder, (module ?? app) + ".log"),
                AppendToFile = true,
                Layout = layout,
                LockingModel = new FileAppender.MinimalLock()
            };
            appender.ActivateOptions();
            _repository = LogManager.CreateRepository(Guid.NewGuid().ToString());
            BasicConfigurator.Configure(_repository, appender);
            _log = LogManager.GetLogger(_repository.Name, module ?? app);
        }

        internal void Stop()
        {
            _log = null;
            _repository?.Shutdown();
            _repository = null;
        }

        public void Debug(string msg, Exception e = null) { _log?.Debug(msg, e); }
        public void Info(string msg, Exception e = null) { _log?.Info(msg, e); }
        public void Warning(string msg, Exception e = null) { _log?.Warn(msg, e); }
        public void Error(string msg, Exception e = null) { _log?.Error(msg, e); }
        public void Exception(string msg, Exception e = null) { _log?.Error(msg, e); }
        public void Fatal(string msg, Exception e = null) { _log?.Fatal(msg, e); }

        /// <summary>Uploads every log file of this run under a feedback id; null when nothing is logged.</summary>
        public bool? UploadAllLog(string feedbackId)
        {
            return Upload("fbId=" + Uri.EscapeDataString(feedbackId ?? ""));
        }

        /// <summary>Uploads the log files for a server's collect request (its JSON text).</summary>
        public bool? UploadSpecificLog(string request)
        {
            return Upload("request=" + Uri.EscapeDataString(request ?? ""));
        }

        private bool? Upload(string query)
        {
            string folder = LogFolder;
            if (folder == null || !Directory.Exists(folder))
            {
                return null;
            }
            try
            {
                using (HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                {
                    foreach (string file in Directory.GetFiles(folder))
                    {
                        byte[] content;
                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                        using (MemoryStream ms = new MemoryStream())
                        {
                            fs.CopyTo(ms);
                            content = ms.ToArray();
                        }
                        string url = LogServer + "?" + query + "&name=" + Uri.EscapeDataString(Path.GetFileName(file));
                        using (HttpResponseMessage rsp = http.PostAsync(url, new ByteArrayContent(content)).Result)
                        {
                            if (!rsp.IsSuccessStatusCode)
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}

namespace BelvaTra.Logging
{
    public class LoggingImpl
    {
        public static LoggingImpl Impl { get; } = new LoggingImpl();

        public void UseLog4NetLogging(string app, string module = null)
        {
            BelvaTra.Log.Logging.Impl.Start(app, module);
        }

        public void StopLogging()
        {
            BelvaTra.Log.Logging.Impl.Stop();
        }
    }
}
