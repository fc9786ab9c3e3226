/*
 * Holds one message record and converts it to and from the Jce tagged binary form. WriteTo emits
 * each field under a fixed numeric tag from 0 to 7, and ReadFrom pulls the same tags back in the
 * same ascending order. Display prints the fields as labelled text through JceDisplayer. The tag
 * given to each field is the contract with the other side, so WriteTo and ReadFrom must change
 * together.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace Syvolio
{
    public sealed class MsgItem : JceStruct
    {
        private long _lMsgId = 0L;
        private long _lSndrUid = 0L;
        private long _lRcvrUid = 0L;
        private int _iDataType = 0;
        /// <summary>
        /// Starts true, so a decoded item whose stream lacks tag 7 reports itself as read rather
        /// than unread.
        /// </summary>
        private bool _bRead = true;
        private long _lTime = 0L;
        private long _lSrcMsgId = 0L;
        public long lMsgId { get { return _lMsgId; } set{_lMsgId = value; } }
        public long lSndrUid { get { return _lSndrUid; } set{_lSndrUid = value; } }
        public long lRcvrUid { get { return _lRcvrUid; } set{_lRcvrUid = value; } }
        public int iDataType { get { return _iDataType; } set{_iDataType = value; } }
        /// <summary>
        /// Has no initializer, so it stays null until it is assigned or read from tag 4.
        /// </summary>
        public List<byte> vData { get;set; }
        public long lTime { get { return _lTime; } set{_lTime = value; } }
        public long lSrcMsgId { get { return _lSrcMsgId; } set{_lSrcMsgId = value; } }
        public bool bRead { get { return _bRead; } set{ _bRead = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            // The tag numbers here must match ReadFrom field by field. Several fields share the
            // long type, so swapping two tags would put one value into the wrong field without any
            // decoding error.
            _os.Write(lMsgId, 0);
            _os.Write(lSndrUid, 1);
            _os.Write(lRcvrUid, 2);
            _os.Write(iDataType, 3);
            _os.Write(vData, 4);
            _os.Write(lTime, 5);
            _os.Write(lSrcMsgId, 6);
            _os.Write(bRead, 7);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value as the fallback, with false as the required flag,
            // so a missing tag leaves the field as it was. For example, a stream holding only tags
            // 0 to 6 leaves bRead at its prior value, which is true on a fresh item.
            lMsgId = _is.Read(lMsgId, 0, false);
            lSndrUid = _is.Read(lSndrUid, 1, false);
            lRcvrUid = _is.Read(lRcvrUid, 2, false);
            iDataType = _is.Read(iDataType, 3, false);
            vData = _is.Read<List<byte>> (vData, 4, false);
            lTime = _is.Read(lTime, 5, false);
            lSrcMsgId = _is.Read(lSrcMsgId, 6, false);
            bRead = _is.Read(bRead, 7, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer (_os, _level);
            _ds.Display(lMsgId, "lMsgId");
            _ds.Display(lSndrUid, "lSndrUid");
            _ds.Display(lRcvrUid, "lRcvrUid");
            _ds.Display(iDataType, "iDataType");
            _ds.Display(vData, "vData");
            _ds.Display(lTime, "lTime");
            _ds.Display(lSrcMsgId, "lSrcMsgId");
            _ds.Display(bRead, "bRead");
        }
    }
}
