namespace Syvolio.IPC.WebView.Enums
{
	/// <summary>
	/// Values are implicit ordinals from 0 (Unknown) to 21 (ClearCookie). Both processes must share
	/// this order, so add new kinds only at the end.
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
		ClearCookie
	}
}
