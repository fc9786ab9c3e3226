namespace Syvolio
{
	using System.Text;
	using System.Linq;
	using Wup.Jce;
	/// <summary>
	/// Generic envelope for the proxy call: sProxyName selects the backend route and sContent
	/// carries its JSON payload. MainUP sends "upgrade" with a serialized UpdateInfoReq.
	/// </summary>
	public sealed class HttpProxyReq : Wup.Jce.JceStruct
	{
		public string sProxyName
		{ 
			get
			{
				return _sProxyName;
			}
			set
			{
				_sProxyName = value;
			}
		}
		private string _sProxyName = "";
		public string sContent
		{ 
			get
			{
				return _sContent;
			}
			set
			{
				_sContent = value;
			}
		}
		private string _sContent = "";
		#region Serialization Functions
		/// <summary>
		/// Writes the current object to an outputstream
		/// </summary>
		/// <param name="_os">The outputstream</param>
		public override void WriteTo(JceOutputStream _os)
		{
			// Tag 0 is the name and tag 1 the content, and the server side must decode them the
			// same way.
			_os.Write(this.sProxyName, 0, false);
			_os.Write(this.sContent, 1, false);
		}
		/// <summary>
		/// Read from inputstream
		/// </summary>
		/// <param name="_is">The inputstream</param>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sProxyName = _is.Read(this.sProxyName, 0, false);
			this.sContent = _is.Read(this.sContent, 1, false);
		}
		/// <summary>
		/// Show debug information
		/// </summary>
		/// <param name="_os">The Stringbuilder</param>
		/// <param name="_level">The debuglevel</param>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sProxyName, "sProxyName");
			_ds.Display(this.sContent, "sContent");
		}
		#endregion
		public HttpProxyReq()
		{
		}
	}
}
namespace Syvolio
{
	using System.Text;
	using System.Linq;
	using Wup.Jce;
	/// <summary>
	/// Proxy reply. sRsp holds a JSON string that MainUP parses as HttpRsp; an empty string is
	/// treated as a failed call.
	/// </summary>
	public sealed class HttpProxyRsp : Wup.Jce.JceStruct
	{
		public string sRsp
		{ 
			get
			{
				return _sRsp;
			}
			set
			{
				_sRsp = value;
			}
		}
		private string _sRsp = "";
		#region Serialization Functions
		/// <summary>
		/// Writes the current object to an outputstream
		/// </summary>
		/// <param name="_os">The outputstream</param>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sRsp, 0, false);
		}
		/// <summary>
		/// Read from inputstream
		/// </summary>
		/// <param name="_is">The inputstream</param>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sRsp = _is.Read(this.sRsp, 0, false);
		}
		/// <summary>
		/// Show debug information
		/// </summary>
		/// <param name="_os">The Stringbuilder</param>
		/// <param name="_level">The debuglevel</param>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sRsp, "sRsp");
		}
		#endregion
		public HttpProxyRsp()
		{
		}
	}
}
