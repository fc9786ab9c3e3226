using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary.Helper;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MainFrame.Module.AnchorPanel.View;
using Syvolio.MainFrame.Module.AnchorPanel.View.Live;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using Syvolio.MsgMgr.Report;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Wup;
using static Syvolio.MainFrame.Module.ModuleProtocal.ThUpdateLivingState;
using static Syvolio.MsgMgr.Report.StartLiveQualityReport;

namespace Syvolio.MainFrame.Module.AnchorPanel
{
    /// <summary>
    /// The anchor panel's state, shared by its layouts and dialogs: which layout shows
    /// (iLivingState), the room info after sign-in, going live and the end of a live, and the
    /// share and first-run guide state.
    /// </summary>
    public class PanelLayoutVM : ViewModelBase
    {
        public static PanelLayoutVM Instance { get; } = new PanelLayoutVM();

        public enum SelectShareBtnType
        {
            SHARE_LIVE_BTN,
            SHARE_PLAY_BTN,
            SHARE_NOMAL_CODE_BTN,
        }

        public MyLiveInfo LiveInfo
        {
            get { return MyLiveInfo.Instance; }
        }

        private LiveState _iLivingState = LiveState.NO_LOGIN;
        public LiveState iLivingState { get { return _iLivingState; } set { Set(ref _iLivingState, value); } }

        private bool _isPrepareToLive;
        public bool isPrepareToLive { get { return _isPrepareToLive; } set { Set(ref _isPrepareToLive, value); } }

        /// <summary>
        /// The setup dialog's categories and languages, as LivingLayout last fetched them.
        /// </summary>
        public List<GameEntity> gameList { get; set; }
        public List<WorldLangEntity> langList { get; set; }

        /// <summary>
        /// The first-run guide's step: 1 add a source, 2 start the live.
        /// </summary>
        private int _iShowNewGuideIndex;
        public int iShowNewGuideIndex { get { return _iShowNewGuideIndex; } set { Set(ref _iShowNewGuideIndex, value); } }

        private bool _bShowMoreShareCode;
        public bool bShowMoreShareCode { get { return _bShowMoreShareCode; } set { Set(ref _bShowMoreShareCode, value); } }

        private SelectShareBtnType _iSelectShareBtn = SelectShareBtnType.SHARE_LIVE_BTN;
        public SelectShareBtnType iSelectShareBtn { get { return _iSelectShareBtn; } set { Set(ref _iSelectShareBtn, value); } }

        private string _sShareUrl = "";
        public string sShareUrl { get { return _sShareUrl; } set { Set(ref _sShareUrl, value); } }

        /// <summary>
        /// Raised after each sign-in once the room info request has answered: true when the
        /// signed-in user's room info came back (an anchor, with a room or with id 0 for none yet).
        /// </summary>
        public event EventHandler<bool> EventLoginRoomInfoUpdate;

        private readonly object _groupLock = new object();
        private List<string> _vGroups = new List<string>();
        private bool _bObsExited;
        private AnchorPanelInfo _panelInfo;

        private PanelLayoutVM()
        {
            LoginImpl.Instance.EventLoginSuccess += OnLoginSuccess;
            LoginImpl.Instance.EventLogout += OnLogout;
            ObsManager.Instance.EventObsRunning += OnObsRunning;
            MsgServer.Instance.RegisterPush((int)EURI.EUriAnchorPanelInfo, OnAnchorPanelInfo);
            MsgServer.Instance.RegisterPush((int)EURI.EUriLiveEndNotice, OnLiveEndNotice);
            UpdateLivingState();
        }

        public async void OnLoginSuccess(object sender, KeyValuePair<string, long> e)
        {
            try
            {
                await UpdateLoginRoomInfo(e.Value);
            }
            catch (Exception x)
            {
                Logging.Impl.Exception($"Exception: {x}");
            }
        }

        /// <summary>
        /// After sign-in: verifies the token on the push link, copies the room info into
        /// MyLiveInfo, registers the room's push groups, gives the media helper the user and the
        /// room, then raises EventLoginRoomInfoUpdate.
        /// </summary>
        public async Task UpdateLoginRoomInfo(long uid)
        {
            MsgServer.Instance.VerifyToken(uid);
            StreamFunc.ServerRsp ret = await StreamFunc.GetLiveRoomInfo();
            LiveRoomView room = ret.rsp as LiveRoomView;
            if (room != null)
            {
                UpdateRoomInfo(room);
                MediaHost.Instance.SendUserInfo();
            }
            else
            {
                Logging.Impl.Error($"GetLiveRoomInfo failed: {ret.iRetCode} {ret.sDesc}");
            }
            UpdateLivingState();
            EventLoginRoomInfoUpdate?.Invoke(this, room != null);
        }

        /// <summary>
        /// Copies the room into MyLiveInfo, and registers the room's push groups when the room is
        /// another one than before.
        /// </summary>
        public void UpdateRoomInfo(LiveRoomView room)
        {
            if (room == null)
            {
                return;
            }
            MyLiveInfo info = LiveInfo;
            info.lRoomId = room.id;
            info.sRoomTitle = room.roomTheme;
            info.roomType = room.roomType;
            info.sRoomTypeName = info.sLivingGameType = room.roomTypeName;
            info.roomSort = room.roomSort;
            info.businessType = room.businessType;
            info.iLivingLcid = room.lcid;
            info.sLivingLcidText = info.sLivingGameLanguage = room.lcidText;
            info.nimouid = room.userId;
            info.sNick = room.anchorName;
            info.anchorAvatarUrl = room.anchorAvatarUrl;
            info.sCountry = room.anchorCountryCode;
            RegisterRoomGroups(room.id);
        }

        /// <summary>
        /// The room's push groups (chat, gifts, ranks, live notices); none without a room.
        /// </summary>
        private void RegisterRoomGroups(long lRoomId)
        {
            List<string> vGroups = lRoomId == 0 ? new List<string>() : new List<string> { "live:" + lRoomId, "chat:" + lRoomId };
            lock (_groupLock)
            {
                if (vGroups.SequenceEqual(_vGroups))
                {
                    return;
                }
                if (_vGroups.Count > 0)
                {
                    MsgServer.Instance.UnregisterGroup(_vGroups);
                }
                _vGroups = vGroups;
                if (vGroups.Count > 0)
                {
                    MsgServer.Instance.RegisterGroup(vGroups);
                }
            }
        }

        /// <summary>
        /// The Start callback of the room setup dialog, run off the UI thread once the dialog has
        /// stored the title, category and language in MyLiveInfo: has OBS stream to the push
        /// address, sends the room's settings with the live-room start call, takes the room back,
        /// gives it to the media helper before the push is switched on and marks the panel live.
        /// Each step goes into the attempt's start-live quality record, with the failure code of
        /// the step that failed; going live starts the living reports.
        /// False leaves the panel as it was.
        /// </summary>
        public bool preToLive()
        {
            try
            {
                return ToLive().GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
            finally
            {
                EndToStartLiveReport();
            }
            return false;
        }

        private async Task<bool> ToLive()
        {
            MyLiveInfo info = LiveInfo;
            BeginToStartLive();
            if (!ObsManager.Instance.StartStream(info.sPushUri, info.sPushKey))
            {
                return StepFailed(STARTLIVE_STEP.LIVE_OBS_START_PUSH_STREAM, SUCCESS_FAILT_CODE.ERR_OBS_ERROR, $"obs cannot stream to [{info.sPushUri}]");
            }
            StepDone(STARTLIVE_STEP.LIVE_OBS_START_PUSH_STREAM);
            string sErr = await StreamFunc.updateLivingInfo(info.sRoomTitle, info.roomType, info.iLivingLcid, info.businessType);
            if (sErr != "")
            {
                return StepFailed(STARTLIVE_STEP.LIVE_START_LIVE, SUCCESS_FAILT_CODE.ERR_START_LIVE_FAIL, sErr);
            }
            StepDone(STARTLIVE_STEP.LIVE_START_LIVE);
            StreamFunc.ServerRsp ret = await StreamFunc.GetLiveRoomInfo();
            if (!(ret.rsp is LiveRoomView room))
            {
                return StepFailed(STARTLIVE_STEP.LIVE_GET_ROOM_INFO, SUCCESS_FAILT_CODE.ERR_ROOM_INFO_FAIL, ret.sDesc);
            }
            StepDone(STARTLIVE_STEP.LIVE_GET_ROOM_INFO);
            UpdateRoomInfo(room);
            MediaHost.Instance.SendUserInfo();
            MediaHost.Instance.EnablePushStream(true);
            _panelInfo = null;
            info.bIsLiving = true;
            isPrepareToLive = false;
            UpdateLivingState();
            StepDone(STARTLIVE_STEP.LIVE_BEGIN_LIVE);
            ReportModule.startKeepLiving();
            return true;
        }

        private static void StepDone(STARTLIVE_STEP step)
        {
            ReportStartLiveQuality(step, SUCCESS_FAILT_CODE.SUCCESS, "", 0, "", 1);
        }

        private static bool StepFailed(STARTLIVE_STEP step, SUCCESS_FAILT_CODE code, string sErr)
        {
            Logging.Impl.Error(sErr);
            ReportStartLiveQuality(step, code, sErr, 0, "", 0);
            return false;
        }

        /// <summary>
        /// Push EUriAnchorPanelInfo: the room's figures while live, kept for the end-of-live
        /// summary.
        /// </summary>
        private void OnAnchorPanelInfo(List<byte> bytes)
        {
            try
            {
                _panelInfo = bytes.ToArray().ByteToResp<AnchorPanelInfo>() ?? _panelInfo;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
        }

        /// <summary>
        /// Push EUriLiveEndNotice: the live of this room has ended; the panel is live no more and
        /// the summary shows the last figures.
        /// </summary>
        private void OnLiveEndNotice(List<byte> bytes)
        {
            try
            {
                LiveEndNotice notice = bytes.ToArray().ByteToResp<LiveEndNotice>();
                if (notice?.tLiveInfo == null || notice.tLiveInfo.lRoomId != LiveInfo.lRoomId || !LiveInfo.bIsLiving)
                {
                    return;
                }
                LiveInfo.bIsLiving = false;
                MediaHost.Instance.EnablePushStream(false);
                UpdateLivingState();
                ShowEndLiveWnd(_panelInfo ?? new AnchorPanelInfo());
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Exception: {e}");
            }
        }

        private void OnLogout(object sender, long uid)
        {
            RegisterRoomGroups(0);
            LiveInfo.bIsLiving = false;
            MediaHost.Instance.EnablePushStream(false);
            UpdateLivingState();
        }

        private void OnObsRunning(object sender, bool bRunning)
        {
            _bObsExited = !bRunning;
            UpdateLivingState();
        }

        /// <summary>
        /// Not signed in, OBS gone, live, OBS up and ready to go live, or signed in and waiting for
        /// OBS, in that order. The first time the panel is ready, the first-run guide shows.
        /// </summary>
        private void UpdateLivingState()
        {
            LiveState state;
            if (!LoginImpl.Instance.IsLogined())
            {
                state = LiveState.NO_LOGIN;
            }
            else if (_bObsExited)
            {
                state = LiveState.OBS_UNKNOW_EXIT;
            }
            else if (LiveInfo.bIsLiving)
            {
                state = LiveState.LIVING;
            }
            else if (ObsManager.Instance.bObsRunning)
            {
                state = LiveState.READY_TO_LIVE;
            }
            else
            {
                state = LiveState.LOGINED_TO_REAY;
            }
            bool bReady = state == LiveState.READY_TO_LIVE && iLivingState != LiveState.READY_TO_LIVE;
            iLivingState = state;
            if (bReady)
            {
                try
                {
                    ShowNewUserGuideWnd();
                }
                catch (Exception e)
                {
                    Logging.Impl.Exception($"Exception: {e}");
                }
            }
        }

        // The two windows are kept in methods of their own: the rest of this class runs without WPF.
        private static void ShowNewUserGuideWnd()
        {
            NewUserGuideWnd.ShowNewUserGuideWnd();
        }

        private static void ShowEndLiveWnd(AnchorPanelInfo panel)
        {
            // The window is built by its type's initializer, so it is first touched on the UI thread.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                EndLiveWindow.Instance.ShowWnd(panel.iAttendee.ToString(), panel.iGemsAdd.ToString(),
                    panel.iFansAdd.ToString(), panel.iSubsAdd.ToString(), panel.iLiveTime * 60L);
            });
        }
    }
}
