/*
 * Names seven result kinds, implicitly numbered 0 (Null) to 6 (JsonObject).
 */
namespace Syvolio.IPC.WebView.Enums
{
	public enum JsExecuteRetType
	{
		Null,
		Number,
		String,
		Boolean,
		Array,
		JsFunction,
		JsonObject
	}
}
