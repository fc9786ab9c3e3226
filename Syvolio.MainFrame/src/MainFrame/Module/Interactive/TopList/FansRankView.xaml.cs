/*
 * Keeps the fans leaderboard in the shared InteractiveVM filled from server data, using the same
 * push-flag and 500 ms polling scheme as the contributor board. Fan-rank pushes only set a flag
 * under a lock, and a timer tick reads and clears it and sends at most one proxied request. The
 * timer, built on a background thread, starts only if the fans tab is already selected, and tab
 * changes start and stop it afterwards. Replies are sorted by rank and applied on the UI thread:
 * ranks up to 3 go into vFanRankTop3, higher ranks into vFanRank followed by a description row.
 */
using BelvaTra.Log;
using BelvaTra.NetService;
using BelvaTra.NetService.Net;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.Interactive.TopList.Model;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Timer = System.Timers.Timer;

namespace Syvolio.MainFrame.Module.Interactive.TopList
{
    public partial class FansRankView : UserControl
    {
        /// <summary>
        /// Null until RunPushUpdateTimer runs on its thread. The timer is started there only when
        /// the fans tab is already selected; otherwise polling begins when the fans tab is selected.
        /// </summary>
        private Timer _pushUpdateTimer = null;
        private readonly object _pushUpdateLock = new object();
        /// <summary>
        /// Set by the push callback and read-and-reset by the tick, both under _pushUpdateLock, so
        /// a push arriving after the reset is kept for the next tick.
        /// </summary>
        private bool _pushUpdated = false;

        private InteractiveVM m_vm;
        public FansRankView()
        {
            InitializeComponent();
            // The same InteractiveVM instance backs the contributor view and TopListView, so the
            // tab state seen here is the one they set.
            DataContext = m_vm = InteractiveVM.Instance;
            InitAction();

            // The thread only builds the timer and then ends; a failure there is swallowed and
            // leaves the view without polling.
            new System.Threading.Thread(() =>
            {
                try { RunPushUpdateTimer(); } catch { }
            }).Start();
        }

        #region Event

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (m_vm.vFanRank.Count > 0)
                m_vm.ShowFanRankExpand = true;
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            m_vm.ShowFanRankExpand = false;
        }

        private void OnTabSelected(Object sender, InteractiveVM.EnumTopListSelectedTab tab)
        {
            if (tab == InteractiveVM.EnumTopListSelectedTab.FANS_RANK)
            {
                // If the timer is not built yet, selecting the tab does nothing here;
                // RunPushUpdateTimer checks the selected tab itself when it runs.
                if (_pushUpdateTimer?.Enabled == false)
                    _pushUpdateTimer.Start();
            }
            else
            {
                if (_pushUpdateTimer?.Enabled == true)
                    _pushUpdateTimer.Stop();
            }
        }
        #endregion
    }

    // Private Func
    public partial class FansRankView : UserControl
    {
        private void InitAction()
        {
            PanelLayoutVM.Instance.EventLoginRoomInfoUpdate += OnLoginRoomInfoUpdate;
            m_vm.EventOnTabSelected += OnTabSelected;
            LoginImpl.Instance.EventLogout += OnLogout;

            // The payload is ignored; a push only marks the board as changed for the next tick.
            MsgServer.Instance.RegisterPush((int)EURI.EUriRoomFansRankChange, (List<byte> bytes) =>
            {
                try
                {
                    lock (_pushUpdateLock)
                    {
                        _pushUpdated = true;
                    }
                }
                catch { }
            });
        }

        private void OnLoginRoomInfoUpdate(object sender, bool isAnthor)
        {
            // Only a true argument triggers a fetch.
            if (isAnthor)
            {
                ReqFanRank();
            }
        }

        private void OnLogout(object sender, long e)
        {
            // Raised on the sign-in client's thread; the bound lists change on the UI thread.
            Dispatcher.InvokeAsync(ClearRank);
        }

        private void RunPushUpdateTimer()
        {
            // Elapsed fires on a thread-pool thread, so UI changes go through the dispatcher in
            // UpdateRankByReqFanRank.
            _pushUpdateTimer = new System.Timers.Timer(500);
            _pushUpdateTimer.Elapsed += (s1, e1) =>
            {
                try
                {
                    // Stopping during the tick keeps ticks from overlapping. The Start at the end
                    // puts the next check 500 ms after this one, while the fans tab is selected.
                    // ReqFanRank is async void, so the tick does not wait for the reply.
                    if (_pushUpdateTimer.Enabled)
                    {
                        _pushUpdateTimer.Stop();
                    }
                    
                    bool needReq;
                    lock (_pushUpdateLock)
                    {
                        needReq = _pushUpdated;
                        _pushUpdated = false;
                    }
                    if (needReq)
                        ReqFanRank();
                    // Off the fans tab the timer stays stopped, and pushes keep the flag set until
                    // a reselection restarts it.
                    if (m_vm.iSelectedTab == InteractiveVM.EnumTopListSelectedTab.FANS_RANK)
                        _pushUpdateTimer.Start();
                }
                catch { }
            };
            // Unlike the contributor view, the timer is not started when another tab is selected.
            if (m_vm.iSelectedTab == InteractiveVM.EnumTopListSelectedTab.FANS_RANK)
                _pushUpdateTimer.Start();
        }

        // 请求粉丝榜信息
        private async void ReqFanRank()
        {
            try
            {
                RankReq tReq = new RankReq()
                {
                    userId = MyLiveInfo.Instance.lRoomId,
                    udbUserId = Syvolio.MsgMgr.Login.LoginImpl.Instance.m_lUid,
                    roomId = MyLiveInfo.Instance.lRoomId,
                    deviceType = 9,
                    anchorId = Syvolio.MsgMgr.Login.LoginImpl.Instance.m_lUid
                };

                HttpProxyReq tAppReq = new HttpProxyReq();
                // The proxy name selects the fans list; the request body is the same shape as the
                // contributor request.
                tAppReq.sProxyName = "fans_rank";
                tAppReq.sContent = JsonSerializer.Serialize(tReq);

                TafReq tTafReq = new TafReq();
                tTafReq.reqPack = Wup.WupHelper.MakeupPacket(tAppReq, "nimoui", "httpProxy");
                TafRsp tRsp = await NetService.Instance.ReqAsync(tTafReq);
                // One retry with a rebuilt packet covers a null reply or nonzero iSuccess; a
                // nonzero retCode fails the next check without a retry.
                if (tRsp == null || tRsp.iSuccess != 0)
                {
                    tTafReq.reqPack = Wup.WupHelper.MakeupPacket(tAppReq, "nimoui", "httpProxy");
                    tRsp = await NetService.Instance.ReqAsync(tTafReq);
                }

                if (tRsp == null || tRsp.iSuccess != 0 || tRsp.retCode != 0)
                {
                    Logging.Impl.Error("ReqContributorRank failed");
                    return;
                }

                HttpProxyRsp tOutRsp = Wup.WupHelper.PacketToResp<HttpProxyRsp>(tRsp.retPack);
                if (tOutRsp == null)
                {
                    Logging.Impl.Error("ReqContributorRank is Null");
                    return;
                }

                if (tOutRsp.sRsp.Length == 0)
                {
                    Logging.Impl.Error("ReqContributorRank tOutRsp.sRsp is empty");
                    return;
                }

                RankRsp tAppRsp = JsonSerializer.Deserialize<RankRsp>(tOutRsp.sRsp);
                if (tAppRsp == null)
                {
                    Logging.Impl.Error("getAppUpdateInfo tOutRsp.sRsp is null");
                    return;
                }

                if (tAppRsp.data == null || tAppRsp.data.result == null || tAppRsp.data.result.ranks == null)
                {
                    Logging.Impl.Error("getAppUpdateInfo data is null");
                    return;
                }

                // With an empty list nothing on screen changes; the earlier board stays until a
                // non-empty reply or logout.
                if (tAppRsp.data.result.ranks.Count > 0)
                {
                    // In-place ascending sort, e.g. 4, 2, 1 become 1, 2, 4, which sets the order
                    // of both collections.
                    tAppRsp.data.result.ranks.Sort(delegate (RankItem item1, RankItem item2)
                    {
                        return item1.rank.CompareTo(item2.rank);
                    });

                    // Not awaited, so logging continues while the UI update waits on the
                    // dispatcher.
                    UpdateRankByReqFanRank(tAppRsp.data.result.ranks);
                }

                string strRet = "";

                for (int i = 0; i < tAppRsp.data.result.ranks.Count; i++)
                {
                    // Each entry is logged as "[index]" plus the item's ToString.
                    strRet = String.Format("{0}[{1}]{2} ", strRet, i, tAppRsp.data.result.ranks[i].ToString());
                }

                Logging.Impl.Info("ReqFanRank: " + strRet);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(String.Format("Exception: {0}", ex));
            }
        }

        private async void UpdateRankByReqFanRank(List<RankItem> ranks)
        {
            try
            {
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        // Clearing first drops rows from the previous reply that are absent from
                        // this one.
                        ClearRank();

                        foreach (RankItem tData in ranks)
                        {
                            // A missing fanCard gives level 0 and an empty badge name instead of
                            // an exception.
                            FanItem tItem = new FanItem()
                            {
                                iRank = tData.rank,
                                sAvatarUrl = tData.avatarUrl,
                                sNick = tData.nickName,
                                iLevel = tData.fanCard == null ? 0 : tData.fanCard.level,
                                sBadgeName = tData.fanCard == null ? "" : tData.fanCard.badgeName,
                                iConsumption = tData.consumption
                            };

                            // Any rank of 3 or below, including zero or negative, goes to
                            // vFanRankTop3, which therefore holds those items in sorted order.
                            if (tItem.iRank > 3)
                                m_vm.vFanRank.Add(tItem);
                            else
                                m_vm.vFanRankTop3.Add(tItem);
                        }

                        if (m_vm.vFanRank.Count > 0)
                        {
                            // Extra row carrying only bShowRankDesc, added only when the list has
                            // at least one rank above 3.
                            FanItem tItem = new FanItem()
                            {
                                bShowRankDesc = true
                            };
                            m_vm.vFanRank.Add(tItem);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.Impl.Exception(String.Format("Exception: {0}", ex));
                    }
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(String.Format("Exception: {0}", ex));
            }
        }

        private void ClearRank()
        {
            // Both collections are emptied; there are no fixed slots here as in the contributor
            // board.
            m_vm.vFanRankTop3.Clear();
            m_vm.vFanRank.Clear();
        }
    }



}
