/*
 * Wraps a native library loaded at run time from the program folder. Its six exports are bound to
 * delegates and called with one native context. Init must succeed first: on its first call it
 * loads and binds the library, then asks it for the context that every later call passes back.
 * Without a bound function or a context, each call returns false or does nothing. Exceptions are
 * caught and logged, so callers only ever see the result.
 */
using BelvaTra.Log;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MainFrame.Module.ModuleProtocal;
using System;
using System.Runtime.InteropServices;
using OBSControlLib;
using static OBSControlLib.OBSControl;
using static Syvolio.MainFrame.Module.ModuleProtocal.ThUpdateLivingState;

namespace Syvolio.MainFrame.Module.InjectMgr
{
  public class InjectGameMgr
  {
    /// <summary>
    /// Passed to the library's Init as its integer value, so each number here must keep matching
    /// what the native side expects; 0 marks an unknown technique.
    /// </summary>
    public enum ENUM_RENDERTECH
    {
      RENDERTECH_UNKNOWN=0,
      RENDERTECH_DX8 = 1,
      RENDERTECH_DX9 = 2,
      RENDERTECH_DX10 = 3,
      RENDERTECH_DX11 = 4,
      RENDERTECH_DX12 = 5,
      RENDERTECH_GL = 6,
      RENDERTECH_DXGI_UNKNOWN = 7
    }

    //记录推流dll操作句柄
    IntPtr hModule = IntPtr.Zero;
    //记录推流dll上下文环境
    IntPtr? lpContext = IntPtr.Zero;
    //注入库：程序目录下
    private const string kInjectDll = "GameInject.dll";
    public InjectGameMgr()
    {
    }

    /// <summary>
    /// Loads the inject library once and binds its six entry points (exported under the names of
    /// the delegates below), then makes the context that draws srcWnd into the game's windows
    /// with the game's render technique. False when the library, its Init or the context is
    /// missing; the other calls then do nothing.
    /// </summary>
    public bool Init(Int32 srcWnd, Int32 dstUIWnd, Int32 dstRenderWnd, ENUM_RENDERTECH tech)
    {
      try
      {
        // hModule stays zero when loading fails, so the next Init tries again. Once the library is
        // loaded the exports are never bound again, so one missing at that moment stays null for
        // the life of the object.
        if (hModule == IntPtr.Zero)
        {
          hModule = LoadLib(AppDomain.CurrentDomain.BaseDirectory + kInjectDll);
          if (hModule == IntPtr.Zero)
          {
            Logging.Impl.Error(string.Format("LoadLibrary [{0}] failed.LastCode = {1}", kInjectDll,
              Module.AnchorPanel.Tools.Win32.GetLastError()));
            return false;
          }
          // Each lookup yields null when the export is absent. The fields are checked before every
          // use, so a partly bound library only disables the calls it lacks.
          _Init = (Delegate_Init)GetAddress(hModule, "Init", typeof(Delegate_Init));
          _Start = (Delegate_Start)GetAddress(hModule, "Start", typeof(Delegate_Start));
          _Stop = (Delegate_Stop)GetAddress(hModule, "Stop", typeof(Delegate_Stop));
          _UpdateImage = (Delegate_UpdateImage)GetAddress(hModule, "UpdateImage", typeof(Delegate_UpdateImage));
          _EnableIME = (Delegate_EnableIME)GetAddress(hModule, "EnableIME", typeof(Delegate_EnableIME));
          _RelocateIME = (Delegate_RelocateIME)GetAddress(hModule, "RelocateIME", typeof(Delegate_RelocateIME));
        }
        if (_Init == null)
          return false;
        // A repeated Init replaces the stored context with the new one; the earlier context is not
        // stopped here.
        lpContext = _Init(srcWnd, dstUIWnd, dstRenderWnd, tech);
        return lpContext != IntPtr.Zero;
      }
      catch (Exception e)
      {
        Logging.Impl.Error("Exception :" + e.ToString());
      }
      return false;
    }

    public bool Start()
    {
      try
      {
        // The null test covers the nullable field; once both tests pass, the ?? below never falls
        // back to zero.
        if (_Start == null || lpContext == null || lpContext == IntPtr.Zero)
          return false;

        return _Start(lpContext??IntPtr.Zero);
      }
      catch (Exception e)
      {
        Logging.Impl.Error("Exception :" + e.ToString());
      }
      return false;
    }

    /// <summary>
    /// Leaves lpContext set, so after Stop the other calls still pass the same context to the
    /// library.
    /// </summary>
    public void Stop()
    {
      try
      {
        if (_Stop == null || lpContext == null || lpContext == IntPtr.Zero)
          return;
        _Stop(lpContext??IntPtr.Zero);
      }
      catch (Exception e)
      {
        Logging.Impl.Error("Exception :" + e.ToString());
      }
    }

    /// <summary>
    /// buffer, width and height go to the library unchanged; the caller must keep the buffer valid
    /// until the call returns.
    /// </summary>
    public void UpdateImage(int width, int height, IntPtr buffer)
    {
      try
      {
        if (_UpdateImage == null || lpContext == null || lpContext == IntPtr.Zero)
          return;
        _UpdateImage(lpContext??IntPtr.Zero, width, height, buffer);
      }
      catch (Exception e)
      {
        Logging.Impl.Error("Exception :" + e.ToString());
      }
    }

    public bool EnableIME(bool enable)
    {
      try
      {
        if (_EnableIME == null || lpContext == null || lpContext == IntPtr.Zero)
          return false;
        return _EnableIME(lpContext??IntPtr.Zero, enable);
      }
      catch (Exception e)
      {
        Logging.Impl.Error("Exception :" + e.ToString());
      }
      return false;
    }

    public bool RelocateIME(int x, int y)
    {
      try
      {
        if (_RelocateIME == null || lpContext == null || lpContext == IntPtr.Zero)
          return false;
        return _RelocateIME(lpContext??IntPtr.Zero, x, y);
      }
      catch (Exception e)
      {
        Logging.Impl.Error("Exception :" + e.ToString());
      }
      return false;
    }

    //获取函数真实地址
    private static Delegate GetAddress(IntPtr dllModule, string functionname, Type delegateType)
    {
      // Returns null instead of throwing when the name is not exported, and logs the Win32 error
      // code; callers treat that null as an absent feature.
      IntPtr procAddress = Module.AnchorPanel.Tools.Win32.GetProcAddress(dllModule, functionname);
      var err = Module.AnchorPanel.Tools.Win32.GetLastError();
      if (procAddress == IntPtr.Zero)
      {
        Logging.Impl.Error(string.Format("GetProcAddress [{0}] failed.LastCode = {1}", functionname,
          Module.AnchorPanel.Tools.Win32.GetLastError()));
        return null;

      }
      return Marshal.GetDelegateForFunctionPointer(procAddress, delegateType);
    }
    //加载dll
    public static IntPtr LoadLib(string dllPath)
    {
      return Module.AnchorPanel.Tools.Win32.LoadLibrary(dllPath);
    }
    //推流模块单例模式
    public static InjectGameMgr Instance
    {
      get
      {
        return lazy.Value;
      }
    }
    /// <summary>
    /// Lazy&lt;T&gt; in its default mode builds the instance once, even when several threads read
    /// Instance at the same time.
    /// </summary>
    private static readonly Lazy<InjectGameMgr> lazy =
        new Lazy<InjectGameMgr>(() => new InjectGameMgr());

    /// <summary>
    /// These delegates carry no calling convention attribute, so the marshaller uses the platform
    /// default; their signatures must match the exports exactly.
    /// </summary>
    private delegate IntPtr Delegate_Init(Int32 srcWnd, Int32 dstUIWnd, Int32 dstRenderWnd, ENUM_RENDERTECH tech);

    private delegate bool Delegate_Start(IntPtr context);

    private delegate void Delegate_Stop(IntPtr context);

    private delegate void Delegate_UpdateImage(IntPtr context, int width, int height, IntPtr buffer);

    private delegate bool Delegate_EnableIME(IntPtr context, bool enable);

    private delegate bool Delegate_RelocateIME(IntPtr context, int x, int y);

    private Delegate_Init _Init;

    private Delegate_Start _Start;

    private Delegate_Stop _Stop;

    private Delegate_UpdateImage _UpdateImage;

    private Delegate_EnableIME _EnableIME;

    private Delegate_RelocateIME _RelocateIME;
  }
}
