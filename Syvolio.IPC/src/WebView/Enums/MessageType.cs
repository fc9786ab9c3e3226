namespace Syvolio.IPC.WebView.Enums
{
	/// <summary>
	/// Values are implicit ordinals from 0 (Unknown) to 21 (ClearCookie). Both processes must share
	/// this order, so add new kinds only at the end. The C_/E_ names are the web-view helper's names
	/// for the same values.
	/// </summary>
	public enum MessageType
	{
		Unknown,
		RpcCallSyncRet,
		SyncWindowHandle,
		WindowCreateFailed,
		CloseWindow,
		ShowWindow,
		NavigateToUrl,
		RpcCall,
		TitleChanged,
		DocumentReady,
		ScriptObject,
		ScriptGetProperty,
		PaintBitUpdated,
		CursorChanged,
		FireMouseEventToMb,
		FireMouseWheelEventToMb,
		FireKeyDownEventToMb,
		FireKeyUpEventToMb,
		FireKeyPressEventToMb,
		FireResizeEventToMb,
		ReloadUrl,
		ClearCookie,

		C_GO_TO = NavigateToUrl,
		E_CLOSE = CloseWindow,
		C_EXECUTE_JAVASCRIPT_FUNCTION = RpcCall,
		C_SCRIPT_OPERATE = ScriptObject,
		E_RELOAD_URL = ReloadUrl,
		E_RESIZE = FireResizeEventToMb,
		C_MB_CLEAR_COOKIE = ClearCookie,
		E_TITLE_CHANGE = TitleChanged,
		E_DOCUMNET_READY = DocumentReady,
		E_CREATED = SyncWindowHandle,
		E_CREATE_FAILED = WindowCreateFailed,
		C_SCRIPT_GET_PROPERTY = ScriptGetProperty
	}
}
