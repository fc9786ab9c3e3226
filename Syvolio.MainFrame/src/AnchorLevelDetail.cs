using Wup.Jce;

namespace Syvolio
{
	/// <summary>
	/// The anchor's level detail, tag 1 of AnchorLevelDetailRsp.
	/// The client reads none of its fields, so it carries none: ReadFrom skips the tags the
	/// server sends, and an instance written here goes out empty.
	/// </summary>
	public sealed class AnchorLevelDetail : JceStruct
	{
		public override void WriteTo(JceOutputStream _os)
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
		}
	}
}
