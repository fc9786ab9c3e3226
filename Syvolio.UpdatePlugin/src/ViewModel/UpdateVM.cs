/*
 * Backs the update window. The constructor decodes the update description for display, creates the
 * UpdateFlow and subscribes to its status changes, which it turns into a current step and a
 * close-enabled flag. Each bound property raises PropertyChanged from its setter, on whatever
 * thread sets it, including the thread running the update. StartUpdate runs the flow
 * synchronously, and static helpers wrap the kernel32 INI functions.
 */
using ZENTERIX;
using Syvolio.UpdatePlugin.ViewModel;
using System;

using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;


namespace Syvolio.UpdatePlugin.ViewModel
{
    public class UpdateVM : INotifyPropertyChanged
    {
        private string _discoverNewVersionText = "Find new version";
        private string _version = "1.0.0.0";
        private UpdateArgs _updateArgs = new UpdateArgs();
        private string _newVersion = "1.0.0.0";
        private string _info = "";

        private bool _bNeedUpdate = false;
        private bool _bCloseEnable = true;

        /// <summary>
        /// Created by the constructor; StartUpdate calls its Start.
        /// </summary>
        public UpdateFlow _upFlow { get; set; }


        /// <summary>
        /// UI-side steps, one for each UpdateFlow.Status, assigned in _onUpdateStatusChangedEvent.
        /// </summary>
        public enum UpdateStep
        {
            UPDATE_STEP_INIT,
            UPDATE_STEP_DOWNLOAD,
            UPDATE_STEP_SUCCESSED,
            UPDATE_STEP_FAILED,
            UPDATE_STEP_NOUPDATE
        };


        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// 写入ini文件
        /// </summary>
        /// <param name="lpApplicationName">Section名称</param>
        /// <param name="lpKeyName">Key名称</param>
        /// <param name="lpString">值</param>
        /// <param name="lpFileName">ini文件路径</param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// 读取INI
        /// </summary>
        /// <param name="section">段名</param>
        /// <param name="key">键名</param>
        /// <param name="def">缺省值</param>
        /// <param name="filePath">ini文件路径</param>
        /// <returns></returns>
        public static string Read(string section, string key, string def, string filePath)
        {
            // The buffer holds 1024 characters including the terminator, so longer values are cut
            // off; a missing key or file returns def.
            StringBuilder stringBuilder = new StringBuilder(1024);    //建立缓存
            GetPrivateProfileString(section, key, def, stringBuilder, 1024, filePath);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 写入INI
        /// </summary>
        /// <param name="section">段名</param>
        /// <param name="key">键名</param>
        /// <param name="value">值</param>
        /// <param name="filePath">ini文件路径</param>
        /// <returns></returns>
        public static int Write(string section, string key, string value, string filePath)
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 删除整个段的键值对
        /// </summary>
        /// <param name="section">段名</param>
        /// <param name="filePath">ini文件路径</param>
        /// <returns></returns>
        public static int DeleteSection(string section, string filePath)
        {
            // A null key makes WritePrivateProfileString remove the whole section.
            return Write(section, null, null, filePath);
        }

        /// <summary>
        /// 删除指定的键值对
        /// </summary>
        /// <param name="section">段名</param>
        /// <param name="key">键名</param>
        /// <param name="filePath">ini文件路径</param>
        /// <returns></returns>
        public static int DeleteKey(string section, string key, string filePath)
        {
            // A null value removes only this key from the section.
            return Write(section, key, null, filePath);
        } 

        private string _getProjectName()
        {
            // Reads project_name from UpdateResource\info.ini next to the executable, and falls
            // back to "Syvolio" when the file or the key is missing.
            var appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateResource");
            var configPath = Path.Combine(appPath, "info.ini");
            return Read("update", "project_name", "Syvolio", configPath);
        }



        public event PropertyChangedEventHandler PropertyChanged;

        public string DiscoverNewVersionText
        {
            get
            {
                return _discoverNewVersionText;
            }
            set
            {
                _discoverNewVersionText = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DiscoverNewVersionText)));
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Version)));
            }
        }


        /// <summary>
        /// Unlike the other properties, this setter raises no change notification.
        /// </summary>
        public UpdateArgs updateArgs
        {
            get
            {
                return _updateArgs;
            }
            set
            {
                _updateArgs = value;
            }
        }

        public string NewVersion
        {
            get
            {
                return _newVersion;
            }
            set
            {
                _newVersion = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NewVersion)));
            }
        }

        public string Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Info)));
            }
        }

        public bool bNeedUpdate
        {
            get
            {
                return _bNeedUpdate;
            }
            set
            {
                _bNeedUpdate = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(bNeedUpdate)));
            }
        }

        public bool bCloseEnable
        {
            get
            {
                return _bCloseEnable;
            }
            set
            {
                _bCloseEnable = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(bCloseEnable)));
            }
        }

        /// <summary>
        /// Stays DOWNLOAD until the flow reports its first status.
        /// </summary>
        private UpdateStep _curStep = UpdateStep.UPDATE_STEP_DOWNLOAD;

        public UpdateStep curStep
        {
            get
            {
                return _curStep;
            }
            set
            {
                _curStep = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(curStep)));

            }
        }

        public UpdateVM(string baseInfo, string baseVersion)
        {

           // The description is decoded here for the display fields and decoded again inside
           // UpdateFlow.
           var info = UpdateHelper.ParseUpdateInfo(baseInfo);
           _upFlow = new UpdateFlow(baseInfo , baseVersion);
           _upFlow.UpdateStatusChangedEventHandler += this._onUpdateStatusChangedEvent;
           // Version shows the version passed in by the caller, while NewVersion and Info come
           // from the decoded response.
           Version = baseVersion;
           NewVersion = info.tUpdateInfoRsp.sNewVersion;
           Info = info.tUpdateInfoRsp.sInfo;
           DiscoverNewVersionText = "New Version Found";

        }

        private void _onUpdateStatusChangedEvent(UpdateFlow.Status status)
        {
            // Closing is disabled only while DOWNLOAD is current, and every other status enables
            // it again; this runs on the thread that calls Start.
            switch (status)
            {
                case UpdateFlow.Status.UPDATE_STEP_DOWNLOAD:
                {
                    bCloseEnable = false;
                    curStep = UpdateStep.UPDATE_STEP_DOWNLOAD;
                    break;
                }
                case UpdateFlow.Status.UPDATE_STEP_FAILED:
                {
                    bCloseEnable = true;
                    curStep = UpdateStep.UPDATE_STEP_FAILED;
                    break;
                }
                case UpdateFlow.Status.UPDATE_STEP_NO_NEED_UPDATE:
                {
                    bCloseEnable = true;
                    curStep = UpdateStep.UPDATE_STEP_NOUPDATE;
                    break;
                }
                case UpdateFlow.Status.UPDATE_STEP_INIT:
                {
                    bCloseEnable = true;
                    curStep = UpdateStep.UPDATE_STEP_INIT;
                    break;
                }
                case UpdateFlow.Status.UPDATE_STEP_SUCCESS:
                {
                    bCloseEnable = true;
                    curStep = UpdateStep.UPDATE_STEP_SUCCESSED;
                    break;
                }
            }
        }

        private bool bIsUpdating = false;
        /// <summary>
        /// The flag blocks a nested call made while Start is still running on the same call path,
        /// such as from a status handler; it is cleared once Start returns.
        /// </summary>
        public void StartUpdate()
        {
            if (!bIsUpdating)
            {
                bIsUpdating = true;
                _upFlow?.Start();
                bIsUpdating = false;
            }
        }
    };
}
