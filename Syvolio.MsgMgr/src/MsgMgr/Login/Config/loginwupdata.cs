/*
 * Defines the Jce structures behind the saved login settings. LocalLoginModule holds the
 * auto-login flag, account id, login type, third-party profile fields, a list of LocalLoginRecord
 * entries and the last successful login type. Each record holds a photo URL, an account and a
 * password. ReadFrom and WriteTo map each property to a fixed numeric tag, and these tagged fields
 * make up the Base64 blob stored in the settings XML.
 */
using Wup;
using Wup.Jce;
using System.Collections.ObjectModel;

namespace Syvolio.MsgMgr.Login.Config
{
    public class LocalLoginRecord : JceStruct
    {
        public string PhotoUrl { get; set; }

        public string UserAccout { get; set; }

        public string PassWord { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes in the current value with the not-required flag, so a tag that is
            // missing from the data leaves the property as it was.
            this.PhotoUrl = _is.Read(this.PhotoUrl, 0, false);
            this.UserAccout = _is.Read(this.UserAccout, 1, false);
            this.PassWord = _is.Read(this.PassWord, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.PhotoUrl, 0, false);
            _os.Write(this.UserAccout, 1, false);
            _os.Write(this.PassWord, 2, false);
        }
    }

    public class LocalLoginModule : JceStruct
    {
        /// <summary>
        /// Defaults to true, so a fresh module with AutoLoginUid 0 still has auto-login switched
        /// on; it is the zero uid that stops an auto-login attempt.
        /// </summary>
        public bool AutoLogin { get; set; } = true;

        public ulong AutoLoginUid { get; set; }

        public string LoginType { get; set; } = "";

        public string ThirdNickName { get; set; } = "";

        public string ThirdGender { get; set; } = "";

        public string ThirdLogoUrl { get; set; } = "";

        public ObservableCollection<LocalLoginRecord> vItems { get; set; } = null;

        public string LastSuccessLoginType { get; set; } = "";

        /// <summary>
        /// Tags 0 to 7 must stay in step with WriteTo and with files already on disk; renumbering a
        /// tag makes old settings load into the wrong property.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.AutoLogin = _is.Read(this.AutoLogin, 0, false);
            this.AutoLoginUid = _is.Read(this.AutoLoginUid, 1, false);
            this.LoginType = _is.Read(this.LoginType, 2, false);
            this.ThirdNickName = _is.Read(this.ThirdNickName, 3, false);
            this.ThirdGender = _is.Read(this.ThirdGender, 4, false);
            this.ThirdLogoUrl = _is.Read(this.ThirdLogoUrl, 5, false);
            this.vItems = _is.Read(this.vItems, 6, false);
            this.LastSuccessLoginType = _is.Read(this.LastSuccessLoginType, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.AutoLogin, 0);
            _os.Write(this.AutoLoginUid, 1);
            _os.Write(this.LoginType, 2, false);
            _os.Write(this.ThirdNickName, 3, false);
            _os.Write(this.ThirdGender, 4, false);
            _os.Write(this.ThirdLogoUrl, 5, false);
            _os.Write(this.vItems, 6);
            _os.Write(this.LastSuccessLoginType, 7, false);
        }
    }
}
