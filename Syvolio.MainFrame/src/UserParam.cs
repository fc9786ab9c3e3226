/*
 * Carries a user's profile as a Jce struct: a nested base parameter, two numeric ids, several
 * device and profile strings, birthday, sex, account type, country code and lcid. WriteTo encodes
 * the fields under fixed tags 0 to 12, ReadFrom decodes them from the same tags, and Display
 * prints them by name. All three follow the same tag order, so a field that is added or renumbered
 * in one must change the same way in the others and in any peer that exchanges this struct.
 */
using System.Text;
using Wup.Jce;

namespace Syvolio
{
    public sealed class UserParam : JceStruct
    {

        /// <summary>
        /// Unlike the other fields it has no initializer, so it stays null until it is assigned or
        /// filled in by ReadFrom.
        /// </summary>
        public BaseParam baseParam { get; set; }

        /// <summary>
        /// Numeric fields start at zero and string fields at empty text, so an instance that was
        /// never assigned holds a value for every tag except baseParam.
        /// </summary>
        private long _userId = 0L;
        public long userId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }

        private long _udbUserId = 0L;
        public long udbUserId
        {
            get
            {
                return _udbUserId;
            }
            set
            {
                _udbUserId = value;
            }
        }

        private string _mid = "";
        public string mid
        {
            get
            {
                return _mid;
            }
            set
            {
                _mid = value;
            }
        }

        private string _aaid = "";
        public string aaid
        {
            get
            {
                return _aaid;
            }
            set
            {
                _aaid = value;
            }
        }

        private string _idfa = "";
        public string idfa
        {
            get
            {
                return _idfa;
            }
            set
            {
                _idfa = value;
            }
        }

        private string _avatarUrl = "";
        public string avatarUrl
        {
            get
            {
                return _avatarUrl;
            }
            set
            {
                _avatarUrl = value;
            }
        }

        private long _birthday = 0L;
        public long birthday
        {
            get
            {
                return _birthday;
            }
            set
            {
                _birthday = value;
            }
        }

        private int _sex = 0;
        public int sex
        {
            get
            {
                return _sex;
            }
            set
            {
                _sex = value;
            }
        }

        private string _nickName = "";
        public string nickName
        {
            get
            {
                return _nickName;
            }
            set
            {
                _nickName = value;
            }
        }

		private int _accountType = 0;
		public int accountType
		{
			get
			{
				return _accountType;
			}
			set
			{
				_accountType = value;
			}
		}

		private string _countryCode = "";
        public string countryCode
        {
            get
            {
                return _countryCode;
            }
            set
            {
                _countryCode = value;
            }
        }

        private int _lcid = 0;
        public int lcid
        {
            get
            {
                return _lcid;
            }
            set
            {
                _lcid = value;
            }
        }

        /// <summary>
        /// Writes each field under a fixed tag, ascending from 0 to 12; these tags must equal the
        /// ones in ReadFrom, which looks each field up by tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(baseParam, 0);
            _os.Write(userId, 1);
            _os.Write(udbUserId, 2);
            _os.Write(mid, 3, false);
            _os.Write(aaid, 4, false);
            _os.Write(idfa, 5, false);
            _os.Write(avatarUrl, 6, false);
            _os.Write(birthday, 7);
            _os.Write(sex, 8);
            _os.Write(nickName, 9, false);
            _os.Write(accountType, 10);
            _os.Write(countryCode, 11, false);
            _os.Write(lcid, 12);
        }

        /// <summary>
        /// Each read passes the field's current value with its tag and false as the last argument,
        /// so every field is optional. For example, a stream that only carries tags 0 to 9 leaves
        /// accountType, countryCode and lcid at their prior values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The nested struct needs the generic form; the value passed in is the current
            // baseParam, which is null on a new instance.
            baseParam = _is.Read<BaseParam>(baseParam, 0, false);
            userId = _is.Read(userId, 1, false);
            udbUserId = _is.Read(udbUserId, 2, false);
            mid = _is.Read(mid, 3, false);
            aaid = _is.Read(aaid, 4, false);
            idfa = _is.Read(idfa, 5, false);
            avatarUrl = _is.Read(avatarUrl, 6, false);
            birthday = _is.Read(birthday, 7, false);
            sex = _is.Read(sex, 8, false);
            nickName = _is.Read(nickName, 9, false);
            accountType = _is.Read(accountType, 10, false);
            countryCode = _is.Read(countryCode, 11, false);
            lcid = _is.Read(lcid, 12, false);
        }

        /// <summary>
        /// Builds one displayer at the given nesting level and prints every field with its name in
        /// tag order, so the output follows the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(baseParam, "baseParam");
            _ds.Display(userId, "userId");
            _ds.Display(udbUserId, "udbUserId");
            _ds.Display(mid, "mid");
            _ds.Display(aaid, "aaid");
            _ds.Display(idfa, "idfa");
            _ds.Display(avatarUrl, "avatarUrl");
            _ds.Display(birthday, "birthday");
            _ds.Display(sex, "sex");
            _ds.Display(nickName, "nickName");
            _ds.Display(accountType, "accountType");
            _ds.Display(countryCode, "countryCode");
            _ds.Display(lcid, "lcid");
        }
    }
}
