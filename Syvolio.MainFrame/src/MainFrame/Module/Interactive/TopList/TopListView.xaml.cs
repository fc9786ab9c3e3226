/*
 * Hosts the two leaderboard tabs over the shared InteractiveVM and switches between them on mouse
 * clicks. SelectTab records the choice in that view model, whose iSelectedTab and
 * EventOnTabSelected the contributor and fans views use to start and stop their polling.
 */
using BelvaTra.Log;
using BelvaTra.NetService;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.Interactive.TopList.Model;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Syvolio.MainFrame.Module.Interactive.TopList
{
    public partial class TopListView : UserControl
    {
        public static TopListView Instancce
        {
            get
            {
                return _instance;
            }
        }
        /// <summary>
        /// Built by the static initializer when the type is first used; being a WPF control, it has
        /// to be first touched on an STA thread.
        /// </summary>
        private static TopListView _instance = new TopListView();

        private InteractiveVM m_vm;
        public TopListView()
        {
            InitializeComponent();
            DataContext = m_vm = InteractiveVM.Instance;
        }

        #region Event

        private void OnSelectContributorRankTab(object sender, MouseButtonEventArgs e)
        {
            // Both handlers pass only an enum value; which polling timer runs follows from that
            // value in the rank views.
            m_vm.SelectTab(InteractiveVM.EnumTopListSelectedTab.CONTRIBUTOR_RANK);
        }

        private void OnSelectFansRankTab(object sender, MouseButtonEventArgs e)
        {
            m_vm.SelectTab(InteractiveVM.EnumTopListSelectedTab.FANS_RANK);
        }
        #endregion
    }
}
