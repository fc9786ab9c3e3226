/*
 * Encodes one user's profile as a Jce struct. WriteTo puts each of 25 properties under a fixed
 * numeric tag from 0 to 24, ReadFrom reads the same tags back, and Display appends each value with
 * its name. Tags, not names or declaration order, identify fields in the encoding, so every peer
 * sharing this struct must use the same numbers. Strings start empty, so a new instance holds no
 * null text.
 */
using System.Text;
using Wup;
using Wup.Jce;

namespace Syvolio
{
  /// <summary>
  /// The three overrides are the whole contract with the Jce streams; a property added without
  /// touching them is left out of the encoding.
  /// </summary>
  public sealed class UserViewTaf : JceStruct
  {
    /// <summary>
    /// These empty-string defaults are also the fallbacks ReadFrom passes in, so a missing string
    /// tag yields empty, not null.
    /// </summary>
    private string _nickName = "";
    private long _udbUserId;
    private int _status;


    public long userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// The position of a backing field has no bearing on the encoding, which follows the tag order
    /// in WriteTo.
    /// </summary>
    private long _userId;

    public long udbUserId
    {
      get { return _udbUserId; }
      set { _udbUserId = value; }
    }
    public string nickName
    {
      get { return _nickName; }
      set { _nickName = value; }
    }
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    public int uniqueUser
    {
      get { return _uniqueUser; }
      set { _uniqueUser = value; }
    }
    private int _uniqueUser;

    public long createTime
    {
      get { return _createTime; }
      set { _createTime = value; }
    }
    private long _createTime;

    public string avatarUrl
    {
      get { return _avatarUrl; }
      set { _avatarUrl = value; }
    }
    private string _avatarUrl = "";

    public string avatarBoxUrl
    {
      get { return _avatarBoxUrl; }
      set { _avatarBoxUrl = value; }
    }
    private string _avatarBoxUrl = "";

    public int sex
    {
      get { return _sex; }
      set { _sex = value; }
    }
    private int _sex;

    public long birthday
    {
      get { return _birthday; }
      set { _birthday = value; }
    }
    private long _birthday;

    public int accountType
    {
      get { return _accountType; }
      set { _accountType = value; }
    }
    private int _accountType;

    public int isAnchor
    {
      get { return _isAnchor; }
      set { _isAnchor = value; }
    }
    private int _isAnchor;

    public int authenticatedAnchor
    {
      get { return _authenticatedAnchor; }
      set { _authenticatedAnchor = value; }
    }
    private int _authenticatedAnchor;

    public long lastUpdateFaceTime
    {
      get { return _lastUpdateFaceTime; }
      set { _lastUpdateFaceTime = value; }
    }
    private long _lastUpdateFaceTime;

    public long lastUpdateNickNameTime
    {
      get { return _lastUpdateNickNameTime; }
      set { _lastUpdateNickNameTime = value; }
    }
    private long _lastUpdateNickNameTime;

    public string countryCode
    {
      get { return _countryCode; }
      set { _countryCode = value; }
    }
    private string _countryCode = "";

    public string regionCountryCode
    {
      get { return _regionCountryCode; }
      set { _regionCountryCode = value; }
    }
    private string _regionCountryCode = "";

    public string serverRegion
    {
      get { return _serverRegion; }
      set { _serverRegion = value; }
    }
    private string _serverRegion = "";

    public int lcid
    {
      get { return _lcid; }
      set { _lcid = value; }
    }
    private int _lcid;

    public string loginType
    {
      get { return _loginType; }
      set { _loginType = value; }
    }
    private string _loginType = "";

    public int userType
    {
      get { return _userType; }
      set { _userType = value; }
    }
    private int _userType;

    public long countDownTime
    {
      get { return _countDownTime; }
      set { _countDownTime = value; }
    }
    private long _countDownTime;

    public string mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    private string _mid = "";

    public string aaid
    {
      get { return _aaid; }
      set { _aaid = value; }
    }
    private string _aaid = "";

    public string idfa
    {
      get { return _idfa; }
      set { _idfa = value; }
    }
    private string _idfa = "";

    public override void WriteTo(JceOutputStream _os)
    {
      // Writes in ascending tag order, which ReadFrom mirrors; reusing a tag number for another
      // property would make readers put its value in the wrong field.
      _os.Write(userId, 0);
      _os.Write(udbUserId, 1);
      _os.Write(nickName, 2, false);
      _os.Write(status, 3);
      _os.Write(uniqueUser, 4);
      _os.Write(createTime, 5);
      _os.Write(avatarUrl, 6, false);
      _os.Write(avatarBoxUrl, 7, false);
      // Integers and longs are written with just a tag; only the string writes pass a third
      // argument here.
      _os.Write(sex, 8);
      _os.Write(birthday, 9);
      _os.Write(accountType, 10);
      _os.Write(isAnchor, 11);
      _os.Write(authenticatedAnchor, 12);
      _os.Write(lastUpdateFaceTime, 13);
      _os.Write(lastUpdateNickNameTime, 14);
      _os.Write(countryCode, 15, false);
      _os.Write(regionCountryCode, 16, false);
      _os.Write(serverRegion, 17, false);
      _os.Write(lcid, 18);
      _os.Write(loginType, 19, false);
      _os.Write(userType, 20);
      _os.Write(countDownTime, 21);
      _os.Write(mid, 22, false);

      _os.Write(aaid, 23, false);

      // idfa holds the highest tag. A new field takes 25 or above and needs matching lines in
      // WriteTo, ReadFrom and Display.
      _os.Write(idfa, 24, false);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      // Each read passes the current value as its fallback with the flag false, so a tag absent
      // from the stream leaves that property unchanged. A stream that stops at tag 21 still
      // decodes, leaving mid, aaid and idfa as they were.
      userId = _is.Read<long>(userId, 0, false);
      udbUserId = _is.Read<long>(udbUserId, 1, false);
      nickName = _is.Read(nickName, 2, false);
      status = _is.Read<int>(status, 3, false);
      uniqueUser = _is.Read<int>(uniqueUser, 4, false);
      createTime = _is.Read<long>(createTime, 5, false);
      avatarUrl = _is.Read(avatarUrl, 6, false);
      avatarBoxUrl = _is.Read(avatarBoxUrl, 7, false);
      sex = _is.Read<int>(sex, 8, false);
      birthday = _is.Read<long>(birthday, 9, false);
      accountType = _is.Read<int>(accountType, 10, false);
      isAnchor = _is.Read<int>(isAnchor, 11, false);
      authenticatedAnchor = _is.Read<int>(authenticatedAnchor, 12, false);
      lastUpdateFaceTime = _is.Read<long>(lastUpdateFaceTime, 13, false);
      lastUpdateNickNameTime = _is.Read<long>(lastUpdateNickNameTime, 14, false);
      // The country, region and server region codes are plain strings; their format is not checked
      // here.
      countryCode = _is.Read(countryCode, 15, false);
      regionCountryCode = _is.Read(regionCountryCode, 16, false);
      serverRegion = _is.Read(serverRegion, 17, false);
      lcid = _is.Read<int>(lcid, 18, false);
      loginType = _is.Read(loginType, 19, false);
      userType = _is.Read<int>(userType, 20, false);
      countDownTime = _is.Read<long>(countDownTime, 21, false);
      mid = _is.Read(mid, 22, false);

      aaid = _is.Read(aaid, 23, false);

      idfa = _is.Read(idfa, 24, false);
    }
    /// <summary>
    /// Lists every property by name in tag order and appends to the caller's builder rather than
    /// returning a string.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.userId, "userId");
      _ds.Display(this.udbUserId, "udbUserId");
      _ds.Display(this.nickName, "nickName");
      _ds.Display(this.status, "status");
      _ds.Display(this.uniqueUser, "uniqueUser");
      _ds.Display(this.createTime, "createTime");
      _ds.Display(this.avatarUrl, "avatarUrl");
      _ds.Display(this.avatarBoxUrl, "avatarBoxUrl");
      _ds.Display(this.sex, "sex");
      _ds.Display(this.birthday, "birthday");
      _ds.Display(this.accountType, "accountType");
      _ds.Display(this.isAnchor, "isAnchor");
      _ds.Display(this.authenticatedAnchor, "authenticatedAnchor");
      _ds.Display(this.lastUpdateFaceTime, "lastUpdateFaceTime");
      _ds.Display(this.lastUpdateNickNameTime, "lastUpdateNickNameTime");
      _ds.Display(this.countryCode, "countryCode");
      _ds.Display(this.regionCountryCode, "regionCountryCode");
      _ds.Display(this.serverRegion, "serverRegion");
      _ds.Display(this.lcid, "lcid");
      _ds.Display(this.loginType, "loginType");
      _ds.Display(this.userType, "userType");
      _ds.Display(this.countDownTime, "countDownTime");
      _ds.Display(this.mid, "mid");
      _ds.Display(this.aaid, "aaid");
      _ds.Display(this.idfa, "idfa");
    }

  }
}
