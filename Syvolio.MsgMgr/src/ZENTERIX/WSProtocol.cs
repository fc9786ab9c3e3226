/*
 * Declares the command ids and the Jce request and reply structs for the gateway's launch, token
 * verify and unverify, and group registration calls. Each struct writes and reads its fields under
 * matching numeric tags starting at 0, and nests other structs by tag. LiveLaunchReq carries a
 * UserId and a LiveUserbase, which in turn carries a LiveAppUAEx. Every read is optional, so a
 * field whose tag is absent keeps its initial value.
 */
using System.Collections.Generic;
using Wup.Jce;
namespace ZENTERIX{
	/// <summary>
	/// Command ids of the gateway's WebSocket requests.
	/// </summary>
	public enum ENUM_CMD_ID
	{
		/// <summary>
		/// These numbers are sent on the wire, so existing values must not change.
		/// </summary>
		ECI_WS_VERIFY_ZENTERIX_TOKEN = 1,
		ECI_WS_UNVERIFY_TOKEN = 2,
		ECI_WS_REGISTER_GROUP = 3,
		ECI_WS_UN_REGISTER_GROUP = 4,
	}

	/// <summary>
	/// Launch request: who asks, whether domains are supported, and the device it runs on.
	/// </summary>
	public sealed class LiveLaunchReq : JceStruct
	{
        public UserId tId { get; set; }
        public int bSupportDomain { get; set; }
        public LiveUserbase tLiveUB { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Writes go in tag order 0, 1, 2, matching ReadFrom below.
            _os.Write(this.tId, 0);
            _os.Write(this.bSupportDomain, 1);
            _os.Write(this.tLiveUB, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read(this.tId, 0, false);
            this.bSupportDomain = _is.Read(this.bSupportDomain, 1, false);
            this.tLiveUB = _is.Read(this.tLiveUB, 2, false);
        }
	}

	/// <summary>
	/// Middle level of the launch request: a source value at tag 0 and the device extension at tag
	/// 1.
	/// </summary>
	public sealed class LiveUserbase : JceStruct
	{
        public int eSource { get; set; }
        public LiveAppUAEx tUAEx { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.eSource, 0);
            _os.Write(this.tUAEx, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.eSource = _is.Read(this.eSource, 0, false);
            this.tUAEx = _is.Read(this.tUAEx, 1, false);
        }
	}

	/// <summary>
	/// Innermost level of the launch request: only the device id, at tag 0.
	/// </summary>
	public sealed class LiveAppUAEx : JceStruct
	{
        public string sDeviceId { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sDeviceId, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sDeviceId = _is.Read(this.sDeviceId, 0, false);
        }
	}

	/// <summary>
	/// Launch reply: the device guid the server assigns, at tag 0.
	/// </summary>
	public sealed class LiveLaunchRsp : JceStruct
	{
        public string sGuid { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGuid, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGuid = _is.Read(this.sGuid, 0, false);
        }
	}

	/// <summary>
	/// Token verify request: the user id at tag 0, an int flag at tag 1 and an app source string at
	/// tag 2.
	/// </summary>
	public sealed class WSVerifyZenterixTokenReq : JceStruct
	{
        public UserId tId { get; set; }
        public int bAutoRegisterUid { get; set; }
        public string sAppSrc { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.bAutoRegisterUid, 1);
            _os.Write(this.sAppSrc, 2, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read(this.tId, 0, false);
            this.bAutoRegisterUid = _is.Read(this.bAutoRegisterUid, 1, false);
            this.sAppSrc = _is.Read(this.sAppSrc, 2, false);
        }
	}

	/// <summary>
	/// Reply to the verify request, with a single int at tag 0.
	/// </summary>
	public sealed class WSVerifyZenterixTokenRsp : JceStruct
	{
        public int iValidate { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iValidate, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iValidate = _is.Read(this.iValidate, 0, false);
        }
	}

	/// <summary>
	/// Unverify request, carrying only the user id at tag 0.
	/// </summary>
	public sealed class WSUNVerifyReq : JceStruct
	{
        public UserId tId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read(this.tId, 0, false);
        }
	}

	public sealed class WSUNVerifyRsp : JceStruct
	{
        public int iValidate { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iValidate, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iValidate = _is.Read(this.iValidate, 0, false);
        }
	}

	/// <summary>
	/// Group registration: the group id list at tag 0 and a token at tag 1; vGroupId starts null.
	/// </summary>
	public sealed class WSRegisterGroupReq : JceStruct
	{
        public List<string> vGroupId { get; set; }
        public string sToken { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.vGroupId, 0);
            _os.Write(this.sToken, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vGroupId = _is.Read(this.vGroupId, 0, false);
            this.sToken = _is.Read(this.sToken, 1, false);
        }
	}

	/// <summary>
	/// Its only field, a result code, sits at tag 0.
	/// </summary>
	public sealed class WSRegisterGroupRsp : JceStruct
	{
        public int iResCode { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iResCode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iResCode = _is.Read(this.iResCode, 0, false);
        }
	}
}
