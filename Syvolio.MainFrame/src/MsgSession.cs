/*
 * Describes a message session that carries a list of MsgItem entries plus counters and identifying
 * fields, serialized under Jce tags 0 through 9. WriteTo and ReadFrom walk the tags in the same
 * ascending order. The list at tag 0 is encoded and decoded by the stream, and each element goes
 * through MsgItem's own WriteTo and ReadFrom. Display dumps every field with its name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace Syvolio
{
    public sealed class MsgSession : JceStruct
    {
        private int _iNewMsgCount = 0;
        private long _lId = 0L;
        private int _iSessionType = 0;
        private int _iRelationType = 0;
        private long _lUidLocal = 0L;
        private int _iAuthenticated = 0;
        private int _iRoyalLevel = 0;
        /// <summary>
        /// Unlike the scalar fields, the list has no default, so it is null on a fresh session.
        /// </summary>
        public List<MsgItem> vMsgItem { get;set; }
        public int iNewMsgCount { get { return _iNewMsgCount; } set{_iNewMsgCount = value; } }
        public long lId { get { return _lId; } set{_lId = value; } }
        /// <summary>
        /// The string fields start empty rather than null, so a session decoded without tag 3 or
        /// tag 4 keeps empty strings there.
        /// </summary>
        private string _sTitle = "";
        public string sTitle { get { return _sTitle; } set { _sTitle = value; } }
        private string _sPic = "";
        public string sPic { get { return _sPic; } set { _sPic = value; } }
        public int iSessionType { get { return _iSessionType; } set{_iSessionType = value; } }
        public int iRelationType { get { return _iRelationType; } set{_iRelationType = value; } }
        public long lUidLocal { get { return _lUidLocal; } set{_lUidLocal = value; } }
        public int iAuthenticated { get { return _iAuthenticated; } set{_iAuthenticated = value; } }
        public int iRoyalLevel { get { return _iRoyalLevel; } set{_iRoyalLevel = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            // Tag 0 holds the whole message list, so the nested items are written inside this
            // struct's encoding before the counters that follow.
            _os.Write(vMsgItem, 0);
            _os.Write(iNewMsgCount, 1);
            _os.Write(lId, 2);
            _os.Write(sTitle, 3, false);
            _os.Write(sPic, 4, false);
            _os.Write(iSessionType, 5);
            _os.Write(iRelationType, 6);
            _os.Write(lUidLocal, 7);
            _os.Write(iAuthenticated, 8);
            _os.Write(iRoyalLevel, 9);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The generic Read needs the concrete List<MsgItem> type to rebuild the nested items.
            // The element type here must stay in step with what WriteTo sends at tag 0.
            vMsgItem = _is.Read<List<MsgItem>> (vMsgItem, 0, false);
            iNewMsgCount = _is.Read(iNewMsgCount, 1, false);
            lId = _is.Read(lId, 2, false);
            sTitle = _is.Read(sTitle, 3, false);
            sPic = _is.Read(sPic, 4, false);
            iSessionType = _is.Read(iSessionType, 5, false);
            iRelationType = _is.Read(iRelationType, 6, false);
            lUidLocal = _is.Read(lUidLocal, 7, false);
            iAuthenticated = _is.Read(iAuthenticated, 8, false);
            iRoyalLevel = _is.Read(iRoyalLevel, 9, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer (_os, _level);
            _ds.Display(vMsgItem, "vMsgItem");
            _ds.Display(iNewMsgCount, "iNewMsgCount");
            _ds.Display(lId, "lId");
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sPic, "sPic");
            _ds.Display(iSessionType, "iSessionType");
            _ds.Display(iRelationType, "iRelationType");
            _ds.Display(lUidLocal, "lUidLocal");
            _ds.Display(iAuthenticated, "iAuthenticated");
            _ds.Display(iRoyalLevel, "iRoyalLevel");
        }
    }
}
