using Wup.Jce;

namespace Syvolio
{
	/// <summary>
	/// Bullet (on-screen comment) format of a chat message, tag 5 of SendMessageReq and MessageNotice.
	/// The client reads none of its fields, so it carries none: ReadFrom skips the tags the
	/// server sends, and an instance written here goes out empty.
	/// </summary>
	public sealed class BulletFormat : JceStruct
	{
		public override void WriteTo(JceOutputStream _os)
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
		}
	}
}
