/*
 * Carries a room-entry notice with room and user ids, nickname and avatar, vertical display
 * addresses, effect media addresses per platform, effect timing and type, a map of text lists,
 * decoration addresses and a level type. WriteTo and ReadFrom move these through Jce tags 0 to 11
 * and 13 to 14 in ascending order. Display prints them under their names in the same order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace Syvolio
{
    public sealed class NoRankUserEnterRoomNotice : JceStruct
    {
        private long _lRoomId = 0L;
        private long _lUserId = 0L;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private string _sVerticalUrlWeb = "";
        private string _sVerticalUrlApp = "";
        private string _sAdrMP4Url = "";
        private string _sIosMP4Url = "";
        private string _sWebMP4Url = "";
        private int _iEffectShowTime = 0;
        private int _iEffectType = 0;
        private int _iLevelType = 0;
        public long lRoomId { get { return _lRoomId; } set{_lRoomId = value; } }
        public long lUserId { get { return _lUserId; } set{_lUserId = value; } }
        public string sNick { get { return _sNick; } set{_sNick = value; } }
        public string sAvatarUrl { get { return _sAvatarUrl; } set{_sAvatarUrl = value; } }
        public string sVerticalUrlWeb { get { return _sVerticalUrlWeb; } set{_sVerticalUrlWeb = value; } }
        public string sVerticalUrlApp { get { return _sVerticalUrlApp; } set{_sVerticalUrlApp = value; } }
        public string sAdrMP4Url { get { return _sAdrMP4Url; } set{_sAdrMP4Url = value; } }
        public string sIosMP4Url { get { return _sIosMP4Url; } set{_sIosMP4Url = value; } }
        public string sWebMP4Url { get { return _sWebMP4Url; } set{_sWebMP4Url = value; } }
        public int iEffectShowTime { get { return _iEffectShowTime; } set{_iEffectShowTime = value; } }
        public int iEffectType { get { return _iEffectType; } set{_iEffectType = value; } }
        /// <summary>
        /// Each key maps to a list of strings. Like vDecorationUrl below, it has no initializer and
        /// is null until it is set or decoded.
        /// </summary>
        public Dictionary<string, List<string>> mText { get;set; }
        public List<string> vDecorationUrl { get;set; }
        public int iLevelType { get { return _iLevelType; } set{_iLevelType = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lRoomId, 0);
            _os.Write(lUserId, 1);
            _os.Write(sNick, 2, false);
            _os.Write(sAvatarUrl, 3, false);
            _os.Write(sVerticalUrlWeb, 4, false);
            _os.Write(sVerticalUrlApp, 5, false);
            _os.Write(sAdrMP4Url, 6, false);
            _os.Write(sIosMP4Url, 7, false);
            _os.Write(sWebMP4Url, 8, false);
            _os.Write(iEffectShowTime, 9);
            _os.Write(iEffectType, 10);
            // Tag 12 is not used: the map sits at tag 11 and the decoration list at tag 13, and
            // ReadFrom keeps the same gap. Any new field needs a tag that is free in both methods.
            _os.Write(mText, 11);
            _os.Write(vDecorationUrl, 13);
            _os.Write(iLevelType, 14);
        }
        /// <summary>
        /// The reads are optional and in tag order. A stream that ends after tag 10 leaves mText
        /// and vDecorationUrl at whatever they held, which is null on a fresh object, and leaves
        /// iLevelType at 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lRoomId = _is.Read(lRoomId, 0, false);
            lUserId = _is.Read(lUserId, 1, false);
            sNick = _is.Read(sNick, 2, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 3, false);
            sVerticalUrlWeb = _is.Read(sVerticalUrlWeb, 4, false);
            sVerticalUrlApp = _is.Read(sVerticalUrlApp, 5, false);
            sAdrMP4Url = _is.Read(sAdrMP4Url, 6, false);
            sIosMP4Url = _is.Read(sIosMP4Url, 7, false);
            sWebMP4Url = _is.Read(sWebMP4Url, 8, false);
            iEffectShowTime = _is.Read(iEffectShowTime, 9, false);
            iEffectType = _is.Read(iEffectType, 10, false);
            // The nested generic type here must match what WriteTo sends at tag 11, so that the
            // stream can rebuild both the map and the inner string lists.
            mText = _is.Read<Dictionary<string, List<string>>> (mText, 11, false);
            vDecorationUrl = _is.Read<List<string>> (vDecorationUrl, 13, false);
            iLevelType = _is.Read(iLevelType, 14, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer (_os, _level);
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(lUserId, "lUserId");
            _ds.Display(sNick, "sNick");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(sVerticalUrlWeb, "sVerticalUrlWeb");
            _ds.Display(sVerticalUrlApp, "sVerticalUrlApp");
            _ds.Display(sAdrMP4Url, "sAdrMP4Url");
            _ds.Display(sIosMP4Url, "sIosMP4Url");
            _ds.Display(sWebMP4Url, "sWebMP4Url");
            _ds.Display(iEffectShowTime, "iEffectShowTime");
            _ds.Display(iEffectType, "iEffectType");
            _ds.Display(mText, "mText");
            _ds.Display(vDecorationUrl, "vDecorationUrl");
            _ds.Display(iLevelType, "iLevelType");
        }
    }
}
