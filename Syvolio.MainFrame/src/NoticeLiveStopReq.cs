/*
 * A request that carries a nested UserId struct at Jce tag 0, a room id at tag 1 and a push
 * address string at tag 2, read back in the same order and displayed under the same names.
 */
using System.Text;
using Wup.Jce;

namespace Syvolio
{
    public sealed class NoticeLiveStopReq : JceStruct
    {
        private long _lRoomId = 0L;
        private string _sPushUrl = "";
        /// <summary>
        /// Null on a fresh request until it is assigned or decoded from tag 0.
        /// </summary>
        public UserId user { get;set; }
        public long lRoomId { get { return _lRoomId; } set{_lRoomId = value; } }
        public string sPushUrl { get { return _sPushUrl; } set{_sPushUrl = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(user, 0);
            _os.Write(lRoomId, 1);
            _os.Write(sPushUrl, 2, false);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The UserId type argument lets the stream rebuild the nested struct. If tag 0 is
            // absent, the current user value is kept.
            user = _is.Read<UserId> (user, 0, false);
            lRoomId = _is.Read(lRoomId, 1, false);
            sPushUrl = _is.Read(sPushUrl, 2, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer (_os, _level);
            _ds.Display(user, "user");
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(sPushUrl, "sPushUrl");
        }
    }
}
