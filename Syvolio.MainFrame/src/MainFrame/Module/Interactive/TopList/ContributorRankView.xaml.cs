/*
 * Keeps the contributor leaderboard in the shared InteractiveVM filled from server data.
 * Rank-change pushes only set a flag under a lock. A 500 ms System.Timers.Timer, created on a
 * background thread, reads and clears that flag on each tick and sends at most one proxied rank
 * request, so a burst of pushes between ticks costs one request. A request is also sent when the
 * room-info update reports true. Replies are sorted by rank and applied on the UI thread: ranks 1
 * to 3 fill three fixed slots, and the rest fill vContributorRank followed by a description row.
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
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Timer = System.Timers.Timer;

namespace Syvolio.MainFrame.Module.Interactive.TopList
{
    public partial class ContributorRankView : UserControl
    {
        /// <summary>
        /// Assigned on the background thread that the constructor starts, so it can still be null
        /// when OnTabSelected first runs; the null-conditional checks there cover that case.
        /// </summary>
        private Timer _pushUpdateTimer;
        private readonly object _pushUpdateLock = new object();
        /// <summary>
        /// Set by the push callback and read-and-reset by the timer tick, both under
        /// _pushUpdateLock, so a push that lands after the reset stays set for the next tick.
        /// </summary>
        private bool _pushUpdated = false;

        private InteractiveVM m_vm;
        public ContributorRankView()
        {
            InitializeComponent();
            // InteractiveVM.Instance is shared with FansRankView and TopListView, so the selected
            // tab and the rank collections are the same objects in all three views.
            DataContext = m_vm = InteractiveVM.Instance;
            InitAction();

            // The thread only creates and starts the timer and then ends; any exception from that
            // setup is swallowed, which leaves the view without polling.
            new System.Threading.Thread(() =>
            {
                try { PushUpdateTimer(); } catch { }
            }).Start();
        }

    }

    // Private Func
    public partial class ContributorRankView : UserControl
    {
        private void InitAction()
        {
            PanelLayoutVM.Instance.EventLoginRoomInfoUpdate += OnLoginRoomInfoUpdate;
            m_vm.EventOnTabSelected += OnTabSelected;
            LoginImpl.Instance.EventLogout += OnLogout;

            // The pushed bytes are ignored; only the fact that a change arrived matters, and the
            // request itself happens on the next timer tick.
            MsgServer.Instance.RegisterPush((int)EURI.EUriRoomRankChange, (List<byte> bytes) =>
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
            // Only a true argument triggers a fetch; false leaves the board as it is.
            if (isAnthor)
            {
                ReqContributorRank();
            }
        }

        private void OnLogout(object sender, long e)
        {
            // Raised on the sign-in client's thread; the bound lists change on the UI thread.
            Dispatcher.InvokeAsync(ClearRank);
        }

        private void PushUpdateTimer()
        {
            // Elapsed is raised on a thread-pool thread, which is why the rank update below is
            // marshalled through the dispatcher.
            _pushUpdateTimer = new System.Timers.Timer(500);
            _pushUpdateTimer.Elapsed += (s1, e1) =>
            {
                try
                {
                    // Stopping during the tick keeps ticks from overlapping. The Start at the end
                    // puts the next check 500 ms after this one, while the contributor tab is
                    // selected. ReqContributorRank is async void, so the tick does not wait for the
                    // reply.
                    _pushUpdateTimer.Stop();
                    bool needReq;
                    lock (_pushUpdateLock)
                    {
                        needReq = _pushUpdated;
                        _pushUpdated = false;
                    }
                    if (needReq)
                        ReqContributorRank();
                    // When another tab is selected the timer stays stopped until OnTabSelected
                    // restarts it; pushes in the meantime keep the flag set, so the first tick
                    // after that requests once.
                    if (m_vm.iSelectedTab == InteractiveVM.EnumTopListSelectedTab.CONTRIBUTOR_RANK)
                        _pushUpdateTimer.Start();
                }
                catch { }
            };
            // Started whatever tab is selected; if the contributor tab is not selected, the first
            // tick stops it and does not restart it.
            _pushUpdateTimer.Start();
        }

        // 请求贡献榜信息
        private async void ReqContributorRank()
        {
            try
            {
                // The room id and signed-in uid are read at the moment of each request, so a
                // change of room or account shows up in the next fetch.
                RankReq tReq = new RankReq()
                {
                    userId = MyLiveInfo.Instance.lRoomId,
                    udbUserId = Syvolio.MsgMgr.Login.LoginImpl.Instance.m_lUid,
                    roomId = MyLiveInfo.Instance.lRoomId,
                    deviceType = 9,
                    anchorId = Syvolio.MsgMgr.Login.LoginImpl.Instance.m_lUid
                };

                HttpProxyReq tAppReq = new HttpProxyReq();
                // The rank request travels as JSON inside a proxy request; the proxy name chooses
                // the server-side rank list.
                tAppReq.sProxyName = "v2_consume_rank";
                tAppReq.sContent = JsonSerializer.Serialize(tReq);

                TafReq tTafReq = new TafReq();
                tTafReq.reqPack = Wup.WupHelper.MakeupPacket(tAppReq, "nimoui", "httpProxy");
                TafRsp tRsp = await NetService.Instance.ReqAsync(tTafReq);
                // A transport failure (null reply or nonzero iSuccess) gets exactly one retry with
                // a rebuilt packet; a nonzero retCode is not retried but is rejected by the next
                // check.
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

                // An empty ranks list skips the UI update, so the board shown before stays on
                // screen; only the log line below runs.
                if (tAppRsp.data.result.ranks.Count > 0)
                {
                    // Sorts in place by ascending rank, e.g. ranks 5, 1, 3 become 1, 3, 5, so rows
                    // after the top three are added in rank order.
                    tAppRsp.data.result.ranks.Sort(delegate (RankItem item1, RankItem item2)
                    {
                        return item1.rank.CompareTo(item2.rank);
                    });

                    // Not awaited: the UI work is queued on the dispatcher while this method goes
                    // on to build the log line.
                    UpdateRankByReqContributorRank(tAppRsp.data.result.ranks);
                }

                string strRet = "";

                for (int i = 0; i < tAppRsp.data.result.ranks.Count; i++)
                {
                    // Builds one line such as "[0]first [1]second " from each item's ToString,
                    // with the sorted position in brackets.
                    strRet = String.Format("{0}[{1}]{2} ", strRet, i, tAppRsp.data.result.ranks[i].ToString());
                }

                Logging.Impl.Info("ReqContributorRank: " + strRet);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(String.Format("Exception: {0}", ex));
            }
        }

        private async void UpdateRankByReqContributorRank(List<RankItem> ranks)
        {
            try
            {
                await Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        // Clearing first means a slot absent from this reply is reset to an empty
                        // item instead of keeping the previous holder.
                        ClearRank();

                        foreach (RankItem tData in ranks)
                        {
                            ContributorItem tItem = new ContributorItem()
                            {
                                sNick = tData.nickName,
                                iRoyalLevel = tData.royalLevel,
                                iConsumption = tData.consumption,
                                sAvatarUrl = tData.avatarUrl,
                                iRank = tData.rank,
                                bShow = true
                            };

                            // For ranks 1, 2, 3, 4, 5, the first three go to the fixed slots and 4
                            // and 5 to the list; a rank of zero or below matches no branch and is
                            // dropped.
                            if (tItem.iRank > 3)
                                m_vm.vContributorRank.Add(tItem);
                            else if (tItem.iRank == 1)
                                m_vm.Contributor_1st = tItem;
                            else if (tItem.iRank == 2)
                                m_vm.Contributor_2nd = tItem;
                            else if (tItem.iRank == 3)
                                m_vm.Contributor_3rd = tItem;
                        }

                        if (m_vm.vContributorRank.Count > 0)
                        {
                            // This extra row carries only bShowRankDesc and is added only when at
                            // least one rank above 3 exists.
                            ContributorItem tItem = new ContributorItem()
                            {
                                bShowRankDesc = true
                            };
                            m_vm.vContributorRank.Add(tItem);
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
            // The slots get blank items rather than null.
            m_vm.Contributor_1st = new ContributorItem();
            m_vm.Contributor_2nd = new ContributorItem();
            m_vm.Contributor_3rd = new ContributorItem();
            m_vm.vContributorRank.Clear();
        }
        #region Event

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            // Expanding needs rows beyond the top three; leaving the control always collapses it.
            if (m_vm.vContributorRank.Count > 0)
                m_vm.ShowContributorRankExpand = true;
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            m_vm.ShowContributorRankExpand = false;
        }

        private void OnTabSelected(Object sender, InteractiveVM.EnumTopListSelectedTab tab)
        {
            // Selecting this tab resumes polling, and any other tab pauses it; while the timer is
            // still null both branches do nothing.
            if (tab == InteractiveVM.EnumTopListSelectedTab.CONTRIBUTOR_RANK)
            {
                if (_pushUpdateTimer?.Enabled == false)
                {
                    _pushUpdateTimer.Start();
                }
            }
            else
            {
                if (_pushUpdateTimer?.Enabled == true)
                {
                    _pushUpdateTimer.Stop();
                }
            }
        }
        #endregion

    }
}
