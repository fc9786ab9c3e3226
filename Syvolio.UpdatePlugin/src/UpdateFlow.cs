/*
 * Runs one client update from a Base64 update description. The constructor decodes the description
 * and forwards the helper's download and extraction progress to public callbacks. Start then runs
 * the whole sequence on the calling thread: it takes a named mutex, checks the info, prepares the
 * cache and app folders, stops client processes, and downloads or reuses a cached package whose
 * MD5 matches. It installs the package either by running an .exe or by extracting a .7z over the
 * app folder. Steps go to UpdateStatusChangedEventHandler and failures to
 * UpdateFailedEventHandler, each followed by a FAILED status, and most outcomes are also sent as
 * usage events with a numeric result code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ZENTERIX;
using SevenZip;
using System.Collections.Generic;

namespace Syvolio.UpdatePlugin
{
    public class UpdateFlow
    {
        /// <summary>
        /// Does the downloading, hashing, extraction, copying and process control; its two progress
        /// events are subscribed once in the constructor.
        /// </summary>
        readonly UpdateHelper _upHelper = new UpdateHelper();
        private readonly string _base64UpdateInfo;
        private readonly GetMobileUpdateInfoRsp _updateInfo;
        private readonly UserId _userId;
        private bool       _bTest;
        private readonly string _sourceVersion;
        /// <summary>
        /// Cache folder for this package, set by _initPath before any download; it is named after
        /// the expected MD5, so the same package lands in the same folder on every run.
        /// </summary>
        private string _downloaddir;
        /// <summary>
        /// Install target, set by _initPath to the parent of the current working directory; .7z
        /// contents are copied here.
        /// </summary>
        private string _appdir;
        /// <summary>
        /// Receives (bytes so far, total bytes), starting with (0, total), on the thread that runs
        /// Start.
        /// </summary>
        public Action<long, long> DownloadProgressChangedAct;
        /// <summary>
        /// Receives the extractor's percent-done value while a .7z package is being extracted.
        /// </summary>
        public Action<double> UncompressProgressChangedAct;
        /// <summary>
        /// Exists only for the duration of Start and is disposed in its finally block.
        /// </summary>
        private Mutex _mutex = null;
        private UpdateArgs _updateArgs = null;

        /// <summary>
        /// The helper's events are subscribed here and forward to the public Act fields at call
        /// time, so callbacks assigned after construction still receive progress.
        /// </summary>
        public UpdateFlow(string base64_info, string sVersion)
        {
            this._base64UpdateInfo = base64_info;
            _sourceVersion = sVersion;
            var args = UpdateHelper.ParseUpdateInfo(base64_info);
            this._updateArgs = args;
            this._updateInfo = args.tUpdateInfoRsp;
            this._userId = args.tId;
            this._bTest = args.iTestMode == 1;
            _upHelper.DownloadProgressChangedEventHandler += _onDownloadProgressChanged;
            _upHelper.UncompressProgressChangedEventHandler += _onUncompressProgressChanged;
        }

        private void _onUncompressProgressChanged(double percentDone)
        {
            this.UncompressProgressChangedAct?.Invoke(percentDone);
        }

        void _onDownloadProgressChanged(long cur, long max)
        {
            this.DownloadProgressChangedAct?.Invoke(cur, max);
        }

        /// <summary>
        /// Flow-level failure codes, sent with the text from _convertErrorType2String; the helper's
        /// own codes are mapped onto these by _convertHelperError2FlowError.
        /// </summary>
        public enum ErrorType
        {
            NO_ERROR,
            FAILED_GET_UPDATEINFO,
            FAILED_CREATE_DOWNLOAD_DIR,
            FAILED_GET_APP_DIR,
            FAILED_DOWNLOAD_GET_URL,
            FAILED_DOWNLOAD_TBZERO,
            FAILED_DOWNLOAD_EXCEPTION,
            FAILED_UC_EXCEPTION,
            FAILED_INSTALL_ERROR,
            FAILED_FILE_IS_USED,
            FAILED_MULTI_UPDATE_ERROR,
            FAILED_OTHER_ERROR,
        }

        /// <summary>
        /// A normal run reports INIT first, then DOWNLOAD once the checks pass, and ends with
        /// SUCCESS, FAILED or NO_NEED_UPDATE; a refused second run reports FAILED without INIT.
        /// </summary>
        public enum Status
        {
            UPDATE_STEP_INIT,
            UPDATE_STEP_DOWNLOAD,
            UPDATE_STEP_SUCCESS,
            UPDATE_STEP_FAILED,
            UPDATE_STEP_NO_NEED_UPDATE,
        }

        public void Start()
        {
            var singleInstanceReport = new Report.SingleInstance();
            try
            {
                bool bNew;
                // The mutex is created already owned; bNew is false when a mutex with this name
                // already exists, which is how a second concurrent update is refused.
                _mutex = new Mutex(true, "SyvolioUpdateStartMutex", out bNew);
                if (!bNew)
                {
                    onUpdateFailedEventHandler(ErrorType.FAILED_MULTI_UPDATE_ERROR);
                    return;
                }

                onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_INIT);

                // Stops here when the description is empty or when the decoded arguments carry no
                // update response.
                if (string.IsNullOrEmpty(this._base64UpdateInfo) || _updateInfo == null)
                {
                    onUpdateFailedEventHandler(ErrorType.FAILED_GET_UPDATEINFO);
                    return;
                }

                // An iIsUpdate of 0 ends the run as NO_NEED_UPDATE before any folder is created or
                // any process is stopped.
                if (_updateInfo.iIsUpdate == 0)
                {
                    onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_NO_NEED_UPDATE);
                    return;
                }
                
                // Both folders must be set before the cache path is built below.
                var ret = _initPath();
                if (ret != ErrorType.NO_ERROR)
                {
                    onUpdateFailedEventHandler(ret);
                    // The result field tells where the run ended: 1 folders, 2 missing URL, 3
                    // download, 4 installer exit code, 5 extraction or copy, 6 exception, 0
                    // success.
                    singleInstanceReport.NormalEvent("usr/update/result/failt", "升级结果,失败创建目录", new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("version", this._updateInfo.sNewVersion ?? ""),
                        new Tuple<string, string>("oldversion", this._sourceVersion?? ""),
                        new Tuple<string, string>("result", "1"),
                    });
                    return;
                }
                
                if (string.IsNullOrEmpty(_updateInfo.sAppUrl))
                {
                    ret = ErrorType.FAILED_DOWNLOAD_GET_URL;
                    onUpdateFailedEventHandler(ret);
                    singleInstanceReport.NormalEvent("usr/update/result/failt", "升级结果失败，获取下载地址", new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("version", this._updateInfo.sNewVersion ?? ""),
                        new Tuple<string, string>("oldversion", this._sourceVersion?? ""),
                        new Tuple<string, string>("result", "2"),
                    });
                    return;
                }

                // For every update type except 4, the client processes are stopped before
                // downloading; type 4 instead hides the window and downloads while the client
                // keeps running.
                if (_updateArgs != null && _updateArgs.iUpdateType != 4)
                {
                    //停止进程
                    _upHelper.KillProcess("SyvolioPC");
                    _upHelper.KillProcess("Syvolio.Media");
                    _upHelper.KillProcess("obs64");
                    _upHelper.KillProcess("BelvaTra.WebView");
                    // An empty sDir is skipped because KillAllProcess matches by substring, and an
                    // empty string is contained in every path.
                    if (_updateInfo.sDir.Length > 0)
                    {
                        _upHelper.KillAllProcess(_updateInfo.sDir);
                    }
                }
                else if (_updateArgs.iUpdateType == 4)
                {
                    ShowHideWnd(false);
                }

                
                // Example: a URL ending in "/pkg.7z" with expected MD5 "abc" gives
                // <LocalAppData>\NMUpdate\abc\pkg.7z, and that extension picks the install branch
                // below.
                string cachePath = _downloaddir + "\\" + _upHelper.GetFileNameByUrl(_updateInfo.sAppUrl);
                
                 onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_DOWNLOAD);
                // A cached file is reused only when an expected MD5 is given and matches; with no
                // MD5 the package is downloaded again every time.
                if (_upHelper.IsNeedDownloadFile(cachePath, _updateInfo.sFileMd5))
                {
                    //准备缓存
                    var cacheRet = _upHelper.DownloadFile(_updateInfo.sAppUrl, cachePath);
                    // A completed download is still rejected when an MD5 is given and the file
                    // hash differs, ignoring case; File2MD5 returns an empty string when it cannot
                    // read the file, which also counts as a mismatch.
                    if (cacheRet == UpdateHelper.ErrorType.NO_ERROR
                        && !string.IsNullOrEmpty(_updateInfo.sFileMd5)
                        && !string.Equals(_upHelper.File2MD5(cachePath), _updateInfo.sFileMd5, StringComparison.OrdinalIgnoreCase))
                    {
                        cacheRet = UpdateHelper.ErrorType.FAILED_DOWNLOAD_EXCEPTION;
                    }
                    if (cacheRet == UpdateHelper.ErrorType.NO_ERROR)
                    {
                        _reportUpdateResultAsync(0);
                        // For type 4 a fresh download ends the process with exit code 0. The
                        // install steps below therefore run for type 4 only on a later run whose
                        // cached file already matches its MD5.
                        if(_updateArgs.iUpdateType == 4)
                            Environment.Exit(0);
                    }
                    else if(cacheRet != UpdateHelper.ErrorType.NO_ERROR)
                    {
                        _reportUpdateResultAsync(1);
                        ret = _convertHelperError2FlowError(cacheRet);
                        onUpdateFailedEventHandler(ret);
                        singleInstanceReport.NormalEvent("usr/update/result/failt", "升级结果失败，下载失败", new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>("version", this._updateInfo.sNewVersion ?? ""),
                            new Tuple<string, string>("oldversion", this._sourceVersion?? ""),
                            new Tuple<string, string>("result", "3"),
                        });
                        // The client was closed for the update; it is started again.
                        if (_updateArgs.iUpdateType != 4)
                            _upHelper.StartProcess("SyvolioPC");
                        // The process ends here with exit code 1, after handlers have already
                        // received the failure and the FAILED status.
                        Environment.Exit(1);
                        return;
                    }
                }

                // Type 4 reaches this point only with a valid cached package; it stops the client
                // processes just before installing and shows the window again.
                if (_updateArgs.iUpdateType == 4)
                {
                    //停止进程
                    _upHelper.KillProcess("SyvolioPC");
                    _upHelper.KillProcess("Syvolio.Media");
                    _upHelper.KillProcess("obs64");
                    _upHelper.KillProcess("BelvaTra.WebView");
                    if (_updateInfo.sDir.Length > 0)
                    {
                        _upHelper.KillAllProcess(_updateInfo.sDir);
                    }
                    ShowHideWnd(true);
                }
                
                // The comparison is exact and case-sensitive; a file name with any other extension
                // skips both branches and goes straight to restarting the client and reporting
                // SUCCESS.
                var extension = System.IO.Path.GetExtension(cachePath);
                if (extension == ".exe")
                {
                    _reportUpdateResultAsync(2);
                    using Process process_obj = Process.Start(cachePath);
                    // This thread blocks until the installer exits, and exit code 0 counts as
                    // success. This branch returns without the client restart and service start at
                    // the end of Start.
                    process_obj.WaitForExit();
                    if (process_obj.ExitCode == 0)
                    {
                        onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_SUCCESS);
                        singleInstanceReport.NormalEvent("usr/update/result/success", "升级结果成功", new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>("version", this._updateInfo.sNewVersion ?? ""),
                            new Tuple<string, string>("oldversion", this._sourceVersion?? ""),
                            new Tuple<string, string>("result", "0"),
                        });
                    }
                    else
                    {
                        onUpdateFailedEventHandler(ErrorType.FAILED_INSTALL_ERROR);
                        singleInstanceReport.NormalEvent("usr/update/result/failt", "升级结果失败，安装", new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>("version", this._updateInfo.sNewVersion ?? ""),
                            new Tuple<string, string>("oldversion", this._sourceVersion?? ""),
                            new Tuple<string, string>("result", "4"),
                        });
                    }
                    return;
                }
                else if (extension == ".7z")
                {
                    // The extractor library is pointed at 7z.dll beside the running executable;
                    // this must happen before UncompressFile creates an extractor.
                    SevenZipCompressor.SetLibraryPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory , "7z.dll"));
                                
                    // Extraction goes into a fixed subfolder of the cache folder, which
                    // UncompressFile empties first.
                    string uncompressPath = _downloaddir + "\\SyvolioUpdate";
                    UpdateHelper.ErrorType uncompressRet = _upHelper.UncompressFile(cachePath, uncompressPath);
                    if (uncompressRet != UpdateHelper.ErrorType.NO_ERROR)
                    {
                        _reportUpdateResultAsync(3);
                        singleInstanceReport.NormalEvent("usr/update/result/failt", "升级结果失败，解压", new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>("version", this._updateInfo.sNewVersion ?? ""),
                            new Tuple<string, string>("oldversion", this._sourceVersion?? ""),
                            new Tuple<string, string>("result", "5"),
                        });
                        ret = _convertHelperError2FlowError(uncompressRet);
                        onUpdateFailedEventHandler(ret);
                        return;
                    }

                    _reportUpdateResultAsync(2);
                    // Existing files in the app folder are overwritten; a file that fails makes
                    // bRet false, but the remaining files are still copied.
                    bool bRet = _upHelper.CopyDirectory(uncompressPath, _appdir);
                    // The whole cache folder, including the downloaded archive, is deleted whether
                    // or not the copy succeeded, so the next run downloads the package again.
                    Directory.Delete(_downloaddir, true);
                    if (!bRet)
                    {
                        // A copy failure is reported with result code 5, the same code as an
                        // extraction failure.
                        singleInstanceReport.NormalEvent("usr/update/result/failt", "升级结果失败，复制", new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>("version", this._updateInfo.sNewVersion ?? ""),
                            new Tuple<string, string>("oldversion", this._sourceVersion?? ""),
                            new Tuple<string, string>("result", "5"),
                        });
                        onUpdateFailedEventHandler(ErrorType.FAILED_INSTALL_ERROR);
                        return;
                    }
                    else
                    {
                        singleInstanceReport.NormalEvent("usr/update/result/success", "升级结果成功", new List<Tuple<string, string>>
                        {
                            new Tuple<string, string>("version", this._updateInfo.sNewVersion ?? ""),
                            new Tuple<string, string>("oldversion", this._sourceVersion?? ""),
                            new Tuple<string, string>("result", "0"),
                        });
                    }
                }

                // Reached after a successful .7z install and for unmatched extensions: the client
                // is restarted from the app folder and the service is started.
                _upHelper.StartProcess("SyvolioPC");
                _upHelper.StartZenterixService();
                _upHelper.AddZenterixServiceAutoStart();
                
                onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_SUCCESS);
            }
            catch (Exception e)
            {
                // Any exception thrown by the steps above ends up here, reported as result 6 and
                // FAILED_OTHER_ERROR.
                singleInstanceReport.NormalEvent("usr/update/result/failt", "升级结果失败，异常", new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("version", this._updateInfo.sNewVersion ?? ""),
                    new Tuple<string, string>("oldversion", this._sourceVersion?? ""),
                    new Tuple<string, string>("result", "6"),
                });
                Console.WriteLine(e);
                onUpdateFailedEventHandler(ErrorType.FAILED_OTHER_ERROR);
            }
            finally
            {
                // Runs on every return path, including the early return when another run already
                // holds the mutex.
                if (_mutex != null)
                {
                    _mutex.Dispose();
                }
            }
        }

        /// <summary>
        /// Recursively checks whether any file under srcDir cannot be opened exclusively. A missing
        /// folder counts as having no open file, and any error while listing counts as a file being
        /// open.
        /// </summary>
        private bool _checkDirectoryHasFileOpen(string srcDir)
        {
            try
            {
                if (!Directory.Exists(srcDir))
                {
                    return false;
                }

                if (_checkFilesOpen(srcDir))
                {
                    return true;
                }

                string[] directories = Directory.GetDirectories(srcDir);
                foreach (var subDir in directories)
                {
                    if (_checkDirectoryHasFileOpen(subDir))
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                return true;
            }
        }

        /// <summary>
        /// Checks only the files directly inside srcDir and skips any whose path contains
        /// "Syvolio.UpdateTool"; unlike the recursive caller, a listing error here returns false.
        /// </summary>
        private bool _checkFilesOpen(string srcDir)
        {
            try
            {
                string[] files = Directory.GetFiles(srcDir);
                foreach (string file in files)
                {
                    if (file.Contains("Syvolio.UpdateTool"))
                        continue;
                    if (_upHelper.FileInUsed(file))
                        return true;
                }

                return false;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Without an expected MD5 the folder is named after a 12-digit yyMMddHHmmss timestamp, so
        /// only MD5-named folders can be found again by later runs.
        /// </summary>
        private ErrorType _initPath()
        {
            string tBaseName = (_updateInfo.sFileMd5.Length == 0)
                ? DateTime.Now.ToString("yyMMddHHmmss")
                : _updateInfo.sFileMd5;
            _downloaddir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\NMUpdate\\" + tBaseName;
                
            // CreateDirectory leaves an existing folder as it is, so a cached package from an
            // earlier run survives.
            Directory.CreateDirectory(_downloaddir);
            if (!Directory.Exists(_downloaddir))
            {
                return ErrorType.FAILED_CREATE_DOWNLOAD_DIR;
            }

            // The app folder is the parent of the current working directory, not of the
            // executable, so the tool must be started from a folder one level below the
            // installation.
            _appdir = Path.GetFullPath("..");
            if (string.IsNullOrEmpty(_appdir) || !Directory.Exists(_appdir))
            {
                return ErrorType.FAILED_GET_APP_DIR;
            }

            return ErrorType.NO_ERROR;
        }

        private void _reportUpdateResultAsync(int result)
        {
            return;
           
        }

        /// <summary>
        /// Maps each of the helper's four codes onto the flow code of the same name.
        /// </summary>
        private ErrorType _convertHelperError2FlowError(UpdateHelper.ErrorType t)
        {
            switch (t)
            {
                case UpdateHelper.ErrorType.NO_ERROR:
                    return ErrorType.NO_ERROR;
                case UpdateHelper.ErrorType.FAILED_DOWNLOAD_TBZERO:
                    return ErrorType.FAILED_DOWNLOAD_TBZERO;
                case UpdateHelper.ErrorType.FAILED_DOWNLOAD_EXCEPTION:
                    return ErrorType.FAILED_DOWNLOAD_EXCEPTION;
                case UpdateHelper.ErrorType.FAILED_UC_EXCEPTION:
                    return ErrorType.FAILED_UC_EXCEPTION;
            }

            return ErrorType.NO_ERROR;
        }

        /// <summary>
        /// Supplies the message sent with each failure; any value not listed falls back to the
        /// generic update error text.
        /// </summary>
        private string _convertErrorType2String(ErrorType t)
        {
            switch (t)
            {
                case ErrorType.NO_ERROR:
                    return "Upgrade complete";
                case ErrorType.FAILED_GET_UPDATEINFO:
                    return "Get new version infomation failt";
                case ErrorType.FAILED_CREATE_DOWNLOAD_DIR:
                    return "Create foder failt";
                case ErrorType.FAILED_GET_APP_DIR:
                    return "Failed to get app directory installation";
                case ErrorType.FAILED_DOWNLOAD_GET_URL:
                    return "Failed to get download link";
                case ErrorType.FAILED_DOWNLOAD_TBZERO:
                    return "Download File byte is 0";
                case ErrorType.FAILED_DOWNLOAD_EXCEPTION:
                    return "Abnormal download process";
                case ErrorType.FAILED_UC_EXCEPTION:
                    return "Decompression exception";
                case ErrorType.FAILED_INSTALL_ERROR:
                    return "Installation failed";
                case ErrorType.FAILED_OTHER_ERROR:
                    return "Update error";
                case ErrorType.FAILED_MULTI_UPDATE_ERROR:
                    return "Multiple updates started. Please close others and try again";
                case ErrorType.FAILED_FILE_IS_USED:
                    return "he file is in use. Please try again later";
                default:
                    return "Update error";
            }
        }

        public event Action<ErrorType, string> UpdateFailedEventHandler;

        /// <summary>
        /// NO_ERROR is ignored, so converted results can be passed in unchecked; otherwise the
        /// failure event fires first and the FAILED status second.
        /// </summary>
        protected virtual void onUpdateFailedEventHandler(ErrorType t)
        {
            if (t == ErrorType.NO_ERROR)
                return;
            UpdateFailedEventHandler?.Invoke(t, _convertErrorType2String(t));
            onUpdateStatusChangedEventHandler(Status.UPDATE_STEP_FAILED);   
        }

        public event Action<Status> UpdateStatusChangedEventHandler;

        protected virtual void onUpdateStatusChangedEventHandler(Status s)
        {
            UpdateStatusChangedEventHandler?.Invoke(s);
        }

        /// <summary>
        /// Queues the show or hide on the WPF dispatcher without waiting, so it takes effect
        /// whenever the UI thread next processes its queue.
        /// </summary>
        private void ShowHideWnd(bool bShow)
        {
            System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {if(bShow)
                System.Windows.Application.Current.MainWindow.Show();
            else
                System.Windows.Application.Current.MainWindow.Hide();});
            
        }
    }
}
