using Wup.Jce;

namespace Syvolio
{
	/// <summary>
	/// One label of the anchor, element of LiveRoomView.anchorLabels (tag 40).
	/// The client reads none of its fields, so it carries none: ReadFrom skips the tags the
	/// server sends, and an instance written here goes out empty.
	/// </summary>
	public sealed class AnchorLabelView : JceStruct
	{
		public override void WriteTo(JceOutputStream _os)
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
		}
	}
}
