/*
 * Carries the data for one user's room-entry notice: identity and nickname, rank and a map of rank
 * names, background colour and image addresses, and sets of effect media addresses named by web,
 * app and platform prefixes. It is serialized through Jce under tags 0 through 23, which WriteTo
 * and ReadFrom visit in the same ascending order, and Display prints the same fields as name and
 * value pairs. The fields declared after mRankName take tags 18 to 23. Declaration order in the
 * class therefore does not decide the wire order; only the tag arguments do.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace Syvolio
{
    public sealed class NewUserEnterRoomNotice : JceStruct
    {
        private long _lUserId = 0L;
        private string _sNick = "";
        private int _iRank = 0;
        private int _iBgColor = 0;
        private string _sBgUrl = "";
        private long _lRoomId = 0L;
        /// <summary>
        /// Defaults to true, and that value is kept when a decoded notice carries no tag 6.
        /// </summary>
        private bool _bIsManager = true;
        private string _sAvatarUrl = "";
        private string _sCountry = "";
        private int _iRankType = 0;
        private int _iEffectShowTime = 0;
        private string _sVerticalUrlWeb = "";
        private string _sVerticalUrlApp = "";
        private string _sHorizontalUrlWeb = "";
        private string _sHorizontalUrlApp = "";
        private string _sBgUrlWeb = "";
        private string _sBgUrlApp = "";
        public long lUserId { get { return _lUserId; } set{_lUserId = value; } }
        public string sNick { get { return _sNick; } set{_sNick = value; } }
        public int iRank { get { return _iRank; } set{_iRank = value; } }
        public int iBgColor { get { return _iBgColor; } set{_iBgColor = value; } }
        public string sBgUrl { get { return _sBgUrl; } set{_sBgUrl = value; } }
        public long lRoomId { get { return _lRoomId; } set{_lRoomId = value; } }
        public bool bIsManager { get { return _bIsManager; } set{_bIsManager = value; } }
        public string sAvatarUrl { get { return _sAvatarUrl; } set{_sAvatarUrl = value; } }
        public string sCountry { get { return _sCountry; } set{_sCountry = value; } }
        public int iRankType { get { return _iRankType; } set{_iRankType = value; } }
        public int iEffectShowTime { get { return _iEffectShowTime; } set{_iEffectShowTime = value; } }
        public string sVerticalUrlWeb { get { return _sVerticalUrlWeb; } set{_sVerticalUrlWeb = value; } }
        public string sVerticalUrlApp { get { return _sVerticalUrlApp; } set{_sVerticalUrlApp = value; } }
        public string sHorizontalUrlWeb { get { return _sHorizontalUrlWeb; } set{_sHorizontalUrlWeb = value; } }
        public string sHorizontalUrlApp { get { return _sHorizontalUrlApp; } set{_sHorizontalUrlApp = value; } }
        public string sBgUrlWeb { get { return _sBgUrlWeb; } set{_sBgUrlWeb = value; } }
        public string sBgUrlApp { get { return _sBgUrlApp; } set{_sBgUrlApp = value; } }
        /// <summary>
        /// Maps string keys to string values. It has no initializer, so it is null unless it is
        /// assigned or present at tag 17.
        /// </summary>
        public Dictionary<string, string> mRankName { get;set; }
        /// <summary>
        /// These later fields are written after tag 17, under tags 18 to 23. A stream produced
        /// without them leaves their defaults of 0 and empty strings in place when read.
        /// </summary>
        private int _iEffectType = 0;
        private string _sNewUrlWeb = "";
        private string _sNewUrlApp = "";
        private string _sAdrMP4Url = "";
        private string _sIosMP4Url = "";
        private string _sWebMP4Url = "";
        public int iEffectType { get { return _iEffectType; } set{_iEffectType = value; } }
        public string sNewUrlWeb { get { return _sNewUrlWeb; } set{_sNewUrlWeb = value; } }
        public string sNewUrlApp { get { return _sNewUrlApp; } set{_sNewUrlApp = value; } }
        public string sAdrMP4Url { get { return _sAdrMP4Url; } set{_sAdrMP4Url = value; } }
        public string sIosMP4Url { get { return _sIosMP4Url; } set{_sIosMP4Url = value; } }
        public string sWebMP4Url { get { return _sWebMP4Url; } set{_sWebMP4Url = value; } }

        /// <summary>
        /// The tag numbers here must match ReadFrom field by field. Many neighbouring fields are
        /// strings, such as sVerticalUrlWeb at 11 and sVerticalUrlApp at 12, so swapping two tags
        /// would decode without error but place each address into the other field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUserId, 0);
            _os.Write(sNick, 1, false);
            _os.Write(iRank, 2);
            _os.Write(iBgColor, 3);
            _os.Write(sBgUrl, 4, false);
            _os.Write(lRoomId, 5);
            _os.Write(bIsManager, 6);
            _os.Write(sAvatarUrl, 7, false);
            _os.Write(sCountry, 8, false);
            _os.Write(iRankType, 9);
            _os.Write(iEffectShowTime, 10);
            _os.Write(sVerticalUrlWeb, 11, false);
            _os.Write(sVerticalUrlApp, 12, false);
            _os.Write(sHorizontalUrlWeb, 13, false);
            _os.Write(sHorizontalUrlApp, 14, false);
            _os.Write(sBgUrlWeb, 15, false);
            _os.Write(sBgUrlApp, 16, false);
            // The whole rank-name map goes out as one tagged value, placed between the string at
            // tag 16 and the integer at tag 18.
            _os.Write(mRankName, 17);
            _os.Write(iEffectType, 18);
            _os.Write(sNewUrlWeb, 19, false);
            _os.Write(sNewUrlApp, 20, false);
            _os.Write(sAdrMP4Url, 21, false);
            _os.Write(sIosMP4Url, 22, false);
            _os.Write(sWebMP4Url, 23, false);
        }
        /// <summary>
        /// Every read is optional, with the current property value as the fallback. A notice from a
        /// sender that stops at tag 17 decodes with iEffectType at 0 and the five trailing strings
        /// empty.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUserId = _is.Read(lUserId, 0, false);
            sNick = _is.Read(sNick, 1, false);
            iRank = _is.Read(iRank, 2, false);
            iBgColor = _is.Read(iBgColor, 3, false);
            sBgUrl = _is.Read(sBgUrl, 4, false);
            lRoomId = _is.Read(lRoomId, 5, false);
            bIsManager = _is.Read(bIsManager, 6, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 7, false);
            sCountry = _is.Read(sCountry, 8, false);
            iRankType = _is.Read(iRankType, 9, false);
            iEffectShowTime = _is.Read(iEffectShowTime, 10, false);
            sVerticalUrlWeb = _is.Read(sVerticalUrlWeb, 11, false);
            sVerticalUrlApp = _is.Read(sVerticalUrlApp, 12, false);
            sHorizontalUrlWeb = _is.Read(sHorizontalUrlWeb, 13, false);
            sHorizontalUrlApp = _is.Read(sHorizontalUrlApp, 14, false);
            sBgUrlWeb = _is.Read(sBgUrlWeb, 15, false);
            sBgUrlApp = _is.Read(sBgUrlApp, 16, false);
            // The explicit Dictionary<string, string> type argument tells the stream how to
            // rebuild the keys and values, and it must match the type written at tag 17.
            mRankName = _is.Read<Dictionary<string, string>> (mRankName, 17, false);
            iEffectType = _is.Read(iEffectType, 18, false);
            sNewUrlWeb = _is.Read(sNewUrlWeb, 19, false);
            sNewUrlApp = _is.Read(sNewUrlApp, 20, false);
            sAdrMP4Url = _is.Read(sAdrMP4Url, 21, false);
            sIosMP4Url = _is.Read(sIosMP4Url, 22, false);
            sWebMP4Url = _is.Read(sWebMP4Url, 23, false);
        }
        /// <summary>
        /// The output follows tag order, so the text dump lines up with the wire layout field by
        /// field.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer (_os, _level);
            _ds.Display(lUserId, "lUserId");
            _ds.Display(sNick, "sNick");
            _ds.Display(iRank, "iRank");
            _ds.Display(iBgColor, "iBgColor");
            _ds.Display(sBgUrl, "sBgUrl");
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(bIsManager, "bIsManager");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(sCountry, "sCountry");
            _ds.Display(iRankType, "iRankType");
            _ds.Display(iEffectShowTime, "iEffectShowTime");
            _ds.Display(sVerticalUrlWeb, "sVerticalUrlWeb");
            _ds.Display(sVerticalUrlApp, "sVerticalUrlApp");
            _ds.Display(sHorizontalUrlWeb, "sHorizontalUrlWeb");
            _ds.Display(sHorizontalUrlApp, "sHorizontalUrlApp");
            _ds.Display(sBgUrlWeb, "sBgUrlWeb");
            _ds.Display(sBgUrlApp, "sBgUrlApp");
            _ds.Display(mRankName, "mRankName");
            _ds.Display(iEffectType, "iEffectType");
            _ds.Display(sNewUrlWeb, "sNewUrlWeb");
            _ds.Display(sNewUrlApp, "sNewUrlApp");
            _ds.Display(sAdrMP4Url, "sAdrMP4Url");
            _ds.Display(sIosMP4Url, "sIosMP4Url");
            _ds.Display(sWebMP4Url, "sWebMP4Url");
        }
    }
}
