/*
 * Message types passed between modules: a login flag, the live state with its codes, an OBS launch
 * request, and three empty classes.
 */
using BelvaTra.Log;
using BelvaTra.NetService;
using BelvaTra.NetService.Tars;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using System.Security.Cryptography;
using System.Text.Json;
using System.Windows;
using System.Windows.Threading;
using Wup;
using static Syvolio.MainFrame.Module.ModuleProtocal.ThUpdateLivingState;
namespace Syvolio.MainFrame.Module.ModuleProtocal
{
  public class ThDelayLoginMsg
  {
    public bool bLogin { get; set; }
  }

  internal class ThSetRoomInfo
  {

  }

  public class ThUpdateLivingState
  {
    public enum LiveState
    {
      NO_LOGIN = 0,
      LOGINED_TO_REAY = 1,   //成功登陆，但不是开播状态
      READY_TO_LIVE = 2,      //可以开播了
      LIVING = 3,        //直播中
      OBS_UNKNOW_EXIT = 4, //obs状况不确认，直接退出了
      INSTALL_OBS = 5,
    }
    public LiveState iLivingState { get; set; }
  }

  internal class ThBarrageAssiast
  {

  }

  internal class ThGiftsRecord
  {

  }

  public class toObsLaunch
  {
    /// <summary>
    /// Defaults to true, so a new message has bLaunch set unless the sender clears it.
    /// </summary>
    public bool bLaunch { get; set; } = true;
  }
}
