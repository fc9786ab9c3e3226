namespace Syvolio.IPC.WebView.Js
{
	/// <summary>
	/// Implicit values run from Undefined as 0 to Function as 3, so the order must stay fixed.
	/// </summary>
	public enum JsObjectPropertyType
	{
		Undefined,
		Field,
		Property,
		Function,

		// The web-view helper's names for the two kinds of plain value.
		Value = Field,
		CSharpObject = Property
	}
}
