// Stand-in for the gateway's "nimoui" functions that the anchor tools and the interaction area
// call after sign-in, answered from state kept here and from GatewayData.json beside the program
// (the props list and the two rank lists, each rank item in the JSON the rank views read):
//   checkBlackWhiteList                   every requested feature is allowed
//   getThirdPartyRepush                   the relay state per platform (1 Facebook, 2 YouTube,
//                                         3 Twitch) of the user, all off at first
//   getPropsList                          the props of the data file: id, name, icon URL
//   httpProxy "v2_consume_rank"/"fans_rank"  the room's rank list; none without a room
// The request and answer structs belong to the client, so they are read and written here by their
// tags.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Wup;
using Wup.Jce;

namespace BelvaTra.NetService
{
    public static class Nimoui
    {
        public const string DataFile = "GatewayData.json";

        private static readonly Dictionary<long, Dictionary<int, string>> _relay = new Dictionary<long, Dictionary<int, string>>();
        private static readonly Lazy<JsonElement> _data = new Lazy<JsonElement>(() =>
        {
            string path = Path.Combine(AppContext.BaseDirectory, DataFile);
            return JsonDocument.Parse(File.Exists(path) ? File.ReadAllText(path) : "{}").RootElement.Clone();
        });

        private static IEnumerable<JsonElement> Data(string name)
        {
            return _data.Value.TryGetProperty(name, out JsonElement list) ? list.EnumerateArray() : Enumerable.Empty<JsonElement>();
        }

        internal static JceStruct CheckBlackWhiteList(UniPacket req)
        {
            // BlackWhiteListRsp: tag 0 code, tag 1 per feature id its BlackWhiteListResult (tag 0
            // in black, 1 in white, 2 has permission).
            List<long> ids = req.Get<Request>(WupHelper.RequestName)?.vFunctionIDs ?? new List<long>();
            return new Answer((0, 0), (1, ids.Distinct().ToDictionary(id => id, id => new Answer((0, false), (1, true), (2, true)))));
        }

        internal static JceStruct GetThirdPartyRepush(UniPacket req)
        {
            long uid = req.Get<Request>(WupHelper.RequestName)?.tUser?.lUid ?? 0;
            lock (_relay)
            {
                if (!_relay.TryGetValue(uid, out var status))
                {
                    _relay[uid] = status = new Dictionary<int, string> { [1] = "0", [2] = "0", [3] = "0" };
                }
                // GetThirdPartyRepushRsp: tag 0 code, tag 3 the shown state per platform ("0" off).
                return new Answer((0, 0), (3, new Dictionary<int, string>(status)));
            }
        }

        internal static JceStruct GetPropsList(UniPacket req)
        {
            // GetPropsListRsp: tag 0 the PropsItems (tag 0 id, 1 name, 11 web resource: tag 0 icon).
            return new Answer((0, Data("props").Select(p => new Answer((0, p.GetProperty("id").GetInt32()),
                (1, p.GetProperty("name").GetString()), (11, new Answer((0, p.GetProperty("icon").GetString()))))).ToList()));
        }

        /// <summary>Registered for nimoui/httpProxy; proxy names other than the two ranks pass.</summary>
        internal static JceStruct Rank(UniPacket req)
        {
            Upgrade.ProxyReq proxy = req.Get<Upgrade.ProxyReq>(WupHelper.RequestName);
            string list = proxy?.sProxyName == "v2_consume_rank" ? "consumeRank" : proxy?.sProxyName == "fans_rank" ? "fansRank" : null;
            if (list == null)
            {
                return null;
            }
            long roomId = JsonDocument.Parse(proxy.sContent).RootElement.GetProperty("roomId").GetInt64();
            List<JsonElement> ranks = roomId == 0 ? new List<JsonElement>() : Data(list).ToList();
            var result = new { size = ranks.Count, more = false, ranks };
            return new Gateway.TextAnswer { sText = JsonSerializer.Serialize(new { code = 200, message = "", data = new { result, keyType = 0 } }) };
        }

        // UserId: tag 0 uid.
        private sealed class User : JceStruct
        {
            public long lUid;

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(lUid, 0);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                lUid = _is.Read(lUid, 0, false);
            }
        }

        // A request with the user at tag 0 (GetThirdPartyRepushReq; BlackWhiteListReq, with the
        // feature ids at tag 1).
        private sealed class Request : JceStruct
        {
            public User tUser;
            public List<long> vFunctionIDs;

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(tUser, 0);
                _os.Write(vFunctionIDs, 1);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                tUser = _is.Read(tUser, 0, false);
                vFunctionIDs = _is.Read(vFunctionIDs, 1, false);
            }
        }

        // An answer struct given as its fields by tag, each written by its type.
        private sealed class Answer : JceStruct
        {
            private readonly (int tag, object value)[] _fields;

            public Answer(params (int tag, object value)[] fields)
            {
                _fields = fields;
            }

            public override void WriteTo(JceOutputStream _os)
            {
                foreach (var (tag, value) in _fields)
                {
                    _os.Write(value, tag);
                }
            }

            public override void ReadFrom(JceInputStream _is)
            {
                throw new NotSupportedException("an answer is only written");
            }
        }
    }
}
