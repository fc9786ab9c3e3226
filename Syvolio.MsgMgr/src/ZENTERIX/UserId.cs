/*
 * Encodes the gateway user id as a Jce struct: WriteTo and ReadFrom handle the same five fields
 * under tags 0 to 4, and Display prints them by name.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
	/// <summary>
	/// The user id of the gateway and update protocols: uid, device guid, token and its type, UA.
	/// </summary>
	public sealed class UserId : JceStruct
	{
        public long lUid { get; set; }
        public string sGuid { get; set; } = "";
        public string sToken { get; set; } = "";
        public int iTokenType { get; set; }
        public string sZenteRixUA { get; set; } = "";

        /// <summary>
        /// The tags are the wire contract; a tag changed here must also change in ReadFrom and on
        /// the peer.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sGuid, 1, false);
            _os.Write(this.sToken, 2, false);
            _os.Write(this.iTokenType, 3);
            _os.Write(this.sZenteRixUA, 4, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each field is read as optional, so a missing tag leaves the value the field already
            // had, such as the string defaults.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sGuid = _is.Read(this.sGuid, 1, false);
            this.sToken = _is.Read(this.sToken, 2, false);
            this.iTokenType = _is.Read(this.iTokenType, 3, false);
            this.sZenteRixUA = _is.Read(this.sZenteRixUA, 4, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sGuid, "sGuid");
			_ds.Display(this.sToken, "sToken");
			_ds.Display(this.iTokenType, "iTokenType");
			_ds.Display(this.sZenteRixUA, "sZenteRixUA");
		}
	}
}
