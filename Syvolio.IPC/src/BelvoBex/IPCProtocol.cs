/*
 * Defines the Jce-serialised messages that travel over the named pipes. PipeProtocol is the outer
 * envelope for every message. Its lUri selects the message kind, and its vData holds the
 * serialised bytes of one inner struct: SecHeartBeat, SecTafReq, SecTafRsp, SecTafPush or
 * SecBusiness. Each struct writes and reads its fields by numeric tag, and Display prints the same
 * fields as text through JceDisplayer. Sender and receiver must agree on the tag numbers and the
 * field types, because ReadFrom matches fields by tag, not by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace BelvoBex
{
	/// <summary>
	/// PipeClient and PipeServer store a kPipeProtocol value in lUri and the serialised inner
	/// struct in vData. On receipt they cast lUri back to kPipeProtocol to decide how to decode
	/// vData.
	/// </summary>
	public sealed class PipeProtocol : JceStruct // 管道协议
	{
		private long _lUri;
		public long lUri
		{
			get { return _lUri; }
			set { _lUri = value; }
		}

		public List<byte> vData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// Tag 0 carries the kind and tag 1 the payload. ReadFrom reads the same tags, so
			// renumbering one side without the other breaks decoding.
			_os.Write(lUri, 0);
			_os.Write(vData, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The third argument false marks the tag as not required. The current property value
			// is passed in as the value to read against.
			lUri = _is.Read(lUri, 0, false);
			vData = _is.Read(vData, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUri, "lUri");
			_ds.Display(vData, "vData");
		}
	}

	public sealed class SecBusiness : JceStruct //业务类
	{
		private long _lUri;
		public long lUri
		{
			get { return _lUri; }
			set { _lUri = value; }
		}

		public List<byte> vData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUri, 0);
			_os.Write(vData, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			lUri = _is.Read(lUri, 0, false);
			vData = _is.Read(vData, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUri, "lUri");
			_ds.Display(vData, "vData");
		}
	}

	/// <summary>
	/// The pipe classes always send this with iCode left at its default of 0. Its arrival matters
	/// only as a liveness signal that restarts the receiver's timeout timer.
	/// </summary>
	public sealed class SecHeartBeat : JceStruct //心跳
	{
		private int _iCode;

		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iCode, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iCode = _is.Read(iCode, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iCode, "iCode");
		}
	}

	/// <summary>
	/// Uses the same tag layout as SecBusiness. PipeServer.Send wraps it as kPackTypeTafPush, and
	/// PipeClient raises EventTafPush for that kind.
	/// </summary>
	public sealed class SecTafPush : JceStruct
	{
		private long _lUri;

		public long lUri
		{
			get { return _lUri; }
			set { _lUri = value; }
		}

		public List<byte> vData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUri, 0);
			_os.Write(vData, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			lUri = _is.Read(lUri, 0, false);
			vData = _is.Read(vData, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUri, "lUri");
			_ds.Display(vData, "vData");
		}
	}

	/// <summary>
	/// Sent from client to server. The server casts iReqMode to ReqMode and decodes vData as a
	/// UniPacket, and it returns iReqId in the reply so the two can be paired.
	/// </summary>
	public sealed class SecTafReq : JceStruct
	{
		private int _iReqId;
		private int _iReqMode;

		public int iReqId
		{
			get { return _iReqId; }
			set { _iReqId = value; }
		}

		public int iReqMode
		{
			get { return _iReqMode; }
			set { _iReqMode = value; }
		}

		public List<byte> vData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// Three tags here, unlike the two in the other payload structs; the server reads them
			// back through ReadFrom below in the same order.
			_os.Write(iReqId, 0);
			_os.Write(iReqMode, 1);
			_os.Write(vData, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iReqId = _is.Read(iReqId, 0, false);
			iReqMode = _is.Read(iReqMode, 1, false);
			vData = _is.Read(vData, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iReqId, "iReqId");
			_ds.Display(iReqMode, "iReqMode");
			_ds.Display(vData, "vData");
		}
	}

	/// <summary>
	/// PipeServer fills this in as the reply to a SecTafReq: iCode holds the original iReqId and
	/// vData holds the encoded reply UniPacket.
	/// </summary>
	public sealed class SecTafRsp : JceStruct
	{
		private int _iCode;

		public int iCode
		{
			get { return _iCode; }
			set { _iCode = value; }
		}

		public List<byte> vData { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iCode, 0);
			_os.Write(vData, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iCode = _is.Read(iCode, 0, false);
			vData = _is.Read(vData, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iCode, "iCode");
			_ds.Display(vData, "vData");
		}
	}
}
