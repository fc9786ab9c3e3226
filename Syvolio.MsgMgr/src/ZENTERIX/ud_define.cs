/*
 * Declares shared constants and four Jce message structs for the ZENTERIX protocol. Const holds
 * negative error codes for the code-table store and the string command names such as heartbeat,
 * login and proxy. Each struct writes its fields under fixed tags in WriteTo, reads the same tags
 * in ReadFrom and lists them by name in Display, so both sides must agree on the tag numbers.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
	public class Const {	
	
		/// <summary>
		///连接内部码表系统失败错误码
		/// </summary>
		public const int REDIS_CONNECT_FAIL = -100;
	
		/// <summary>
		/// 操作码表系统失败错误码
		/// </summary>
		public const int REDIS_COMMAND_FAIL = -101;
	
		/// <summary>
		/// 找不到指定记录错误码
		/// </summary>
		public const int REDIS_RECORD_NOT_EXIST = -102;
		
		public const string UTSMD5KEY="<UTS_MD5_KEY>";
		
		//心跳Command
		public const string csCommandHeartbeat = "heartbeat";
		//登录Command
		public const string csCommandUserLogin = "userlogin";
		//登录推送Command
		public const string csCommandUserLoginNotify = "userloginnotify";
		//服务器登录Command
		public const string csCommandServerLogin = "serverlogin";
		//域名控制Command
		public const string csCommandControl = "control";
		//代理Command
		public const string csCommandProxy = "proxy";
		//被顶号通知Command
		public const string csCommandDisconnectNotify = "disconnectnotify";
		//错误Command
		public const string csCommandError = "error";
		
	};
	/// <summary>
	/// eProxyType is tag 0 and the sProxy list is tag 1; sProxy stays null until set or read, and a
	/// read without tag 1 keeps the current value.
	/// </summary>
	public sealed class LiveProxyValue : JceStruct
	{
        public int eProxyType { get; set; }
        public List<string> sProxy { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.eProxyType, 0);
            _os.Write(this.sProxy, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.eProxyType = _is.Read(this.eProxyType, 0, false);
            this.sProxy = _is.Read<List<string>>(this.sProxy, 1, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.eProxyType, "eProxyType");
			_ds.Display<string>(this.sProxy, "sProxy");
		}
	}

	/// <summary>
	/// Carries the group ids as one list under tag 0; the list stays null when a read finds no tag
	/// 0.
	/// </summary>
	public sealed class WSUnRegisterGroupReq : JceStruct
	{
        public List<string> vGroupId { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vGroupId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vGroupId = _is.Read<List<string>>(this.vGroupId, 0, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<string>(this.vGroupId, "vGroupId");
		}
	}

	/// <summary>
	/// A single result code under tag 0; it stays 0 when a read finds no tag 0.
	/// </summary>
	public sealed class WSUnRegisterGroupRsp : JceStruct
	{
        private int _iResCode;
        public int iResCode
        {
            get { return this._iResCode; }
            set { this._iResCode = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iResCode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iResCode = _is.Read(this.iResCode, 0, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iResCode, "iResCode");
		}
	}

	/// <summary>
	/// eNotifyType is tag 0 and sMsg is tag 1; sMsg starts as "" and a read without tag 1 keeps its
	/// current value.
	/// </summary>
	public sealed class ZenteRixUdbNotify : JceStruct
	{
        private string _sMsg = "";
        public int eNotifyType { get; set; }
        public string sMsg
        {
            get { return this._sMsg; }
            set { this._sMsg = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.eNotifyType, 0);
            _os.Write(this.sMsg, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.eNotifyType = _is.Read(this.eNotifyType, 0, false);
            // Passing the backing field _sMsg as the default is the same as passing sMsg, since
            // the property only wraps it.
            this.sMsg = _is.Read(this._sMsg, 1, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.eNotifyType, "eNotifyType");
			_ds.Display(this.sMsg, "sMsg");
		}
	}

}
