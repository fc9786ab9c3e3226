/*
 * Holds the version, release notes and step that the update window binds to, as one lazily created
 * shared instance. The current version is read from the message server when that instance is first
 * created. ShowUpdateWindow reports a show event when the offered version differs. Then, on the UI
 * thread, it copies the offered version, notes and step into the bound properties before building
 * the window owned by the main window, so the new window reads the fresh values.
 */
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Report;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Syvolio.Update.ViewModel
{
    public class UpdateViewModel : ViewModelBase
    {
        #region 属性
        private string _currentVersion = "1.0.0.0";
        public string CurrentVersion
        {
            get { return _currentVersion; }
            set { Set(ref _currentVersion, value); }
        }
        //最新的版本
        private string _updateVersion = "5.0.0.0";
        public string UpdateVersion
        {
            get { return _updateVersion; }
            set { Set(ref _updateVersion, value); }
        }

        private string _sVersionInfo = "";
        public string sVersionInfo
        {
            get { return _sVersionInfo; }
            set { Set(ref _sVersionInfo, value); }
        }

        public enum UpdateStep
        {
            UPDATE_STEP_INIT,
            UPDATE_STEP_NOUPDATE
        }
        
        private UpdateStep _curStep = UpdateStep.UPDATE_STEP_INIT;
        public UpdateStep curStep
        {
            get { return _curStep; }
            set { Set(ref _curStep, value); }
        }

        #endregion
        #region 构造
        public UpdateViewModel()
        {
            CurrentVersion = MsgServer.Instance.m_sAppVersion;


        }
        #endregion
        #region 单例，保证内存中只有一个实例
        /// <summary>
        /// Lazy creates the instance on the first read of Instance, thread-safe by default, so the
        /// constructor's version read happens at that moment.
        /// </summary>
        private static Lazy<UpdateViewModel> _lazy = new(() => new UpdateViewModel());

      
        public static UpdateViewModel Instance { get => _lazy.Value; }
        #endregion
        #region 显示下载窗口
        public void ShowUpdateWindow(UpdateStep t,string sVersion, string sInfo,int iUpdateType)
        {
            
            try
            {
                // This compares against the version this call shows.
                if (CurrentVersion != sVersion)
                    ReportModule.Hillsee.HiiseeEventWithPropParam("usr/show/update", "有新版本显示升级", new List<Tuple<string, string>> {
                    new ("oldversion",CurrentVersion),
                    new ("newversion",sVersion) });

                // Property changes and window creation run on the UI thread because WPF objects
                // belong to it. Exceptions inside are swallowed so a failed prompt does not reach
                // the caller.
                DispatcherHelper.InvokeOnUIAsync(async () =>
                 {
                     //显示下载窗口
                     try
                     {
                         UpdateVersion = sVersion;
                         sVersionInfo = sInfo;
                         curStep = t;
                         //弹窗;
                         new UpdateWindow(iUpdateType) { Owner = Application.Current.MainWindow }.ShowWnd();
                     }
                     catch (Exception)
                     {

                     }
                 });

            }
            catch (Exception)
            {

            }

        }
        #endregion
    }
}
