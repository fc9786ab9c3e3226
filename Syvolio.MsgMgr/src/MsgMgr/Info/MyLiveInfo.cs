/*
 * Keeps the current account and live-room state as one bindable instance; the interface binds to
 * the shared Instance. Every property with a backing field is written through the base class's
 * Set. MediaHost writes the push address, key and stream state here. The first-open flag is read
 * from and written to local config through Tools.
 */
using BelvaTra.UILibrary.Helper;

namespace Syvolio.MsgMgr.Info
{
    /// <summary>
    /// 当前账号及直播间的状态，界面直接绑定
    /// </summary>
    public class MyLiveInfo : ViewModelBase
    {
        public static MyLiveInfo Instance { get; } = new MyLiveInfo();

        private long _nimouid;
        /// <summary>
        /// Each setter passes its backing field by ref, so the base Set stores the new value.
        /// </summary>
        public long nimouid { get { return _nimouid; } set { Set(ref _nimouid, value); } }

        private string _sUserSyvolioId = "";
        public string sUserSyvolioId { get { return _sUserSyvolioId; } set { Set(ref _sUserSyvolioId, value); } }

        private string _sNick = "";
        public string sNick { get { return _sNick; } set { Set(ref _sNick, value); } }

        private string _anchorAvatarUrl = "";
        public string anchorAvatarUrl { get { return _anchorAvatarUrl; } set { Set(ref _anchorAvatarUrl, value); } }

        private string _sCountry = "";
        public string sCountry { get { return _sCountry; } set { Set(ref _sCountry, value); } }

        private long _lRoomId;
        public long lRoomId { get { return _lRoomId; } set { Set(ref _lRoomId, value); } }

        private string _sRoomTitle = "";
        public string sRoomTitle { get { return _sRoomTitle; } set { Set(ref _sRoomTitle, value); } }

        private long _roomType;
        public long roomType { get { return _roomType; } set { Set(ref _roomType, value); } }

        private string _sRoomTypeName = "";
        public string sRoomTypeName { get { return _sRoomTypeName; } set { Set(ref _sRoomTypeName, value); } }

        private int _businessType;
        public int businessType { get { return _businessType; } set { Set(ref _businessType, value); } }

        private int _roomSort;
        public int roomSort { get { return _roomSort; } set { Set(ref _roomSort, value); } }

        private int _iLivingLcid;
        public int iLivingLcid { get { return _iLivingLcid; } set { Set(ref _iLivingLcid, value); } }

        private string _sLivingLcidText = "";
        public string sLivingLcidText { get { return _sLivingLcidText; } set { Set(ref _sLivingLcidText, value); } }

        private string _sLivingGameType = "";
        public string sLivingGameType { get { return _sLivingGameType; } set { Set(ref _sLivingGameType, value); } }

        private string _sLivingGameLanguage = "";
        public string sLivingGameLanguage { get { return _sLivingGameLanguage; } set { Set(ref _sLivingGameLanguage, value); } }

        private bool _bIsLiving;
        public bool bIsLiving { get { return _bIsLiving; } set { Set(ref _bIsLiving, value); } }

        private bool _bEditMode;
        public bool bEditMode { get { return _bEditMode; } set { Set(ref _bEditMode, value); } }

        private int _iStreamUpType;
        public int iStreamUpType { get { return _iStreamUpType; } set { Set(ref _iStreamUpType, value); } }

        private int _iCdn_Flag;
        public int iCdn_Flag { get { return _iCdn_Flag; } set { Set(ref _iCdn_Flag, value); } }

        private int _iPhoneSourceConnect;
        public int iPhoneSourceConnect { get { return _iPhoneSourceConnect; } set { Set(ref _iPhoneSourceConnect, value); } }

        /// <summary>
        /// 媒体进程上报的本地推流地址、推流码和最近的推流状态
        /// </summary>
        private string _sPushUri = "";
        public string sPushUri { get { return _sPushUri; } set { Set(ref _sPushUri, value); } }

        private string _sPushKey = "";
        public string sPushKey { get { return _sPushKey; } set { Set(ref _sPushKey, value); } }

        private int _iStreamState;
        public int iStreamState { get { return _iStreamState; } set { Set(ref _iStreamState, value); } }

        /// <summary>
        /// 第一次打开客户端（新手引导未看过）
        /// </summary>
        public bool bIsFirstOpenApp { get; private set; } = true;

        /// <summary>
        /// 读取 MyLiveConfig.xml 中保存的本地信息
        /// </summary>
        public void LoadLocalConfig()
        {
            // false.ToString() is "False", so only that exact stored text clears the flag; "True",
            // lower-case "false" or any other text leaves it true.
            bIsFirstOpenApp = Tools.getConfigValue("bIsFirstOpenApp") != false.ToString();
        }

        public void UpdateFirthOpenAppConfig(bool bFirst)
        {
            bIsFirstOpenApp = bFirst;
            // Writes "True" or "False", the same text LoadLocalConfig compares against, so the
            // value survives a restart.
            Tools.setConfigValue("bIsFirstOpenApp", bFirst.ToString());
        }
    }
}
