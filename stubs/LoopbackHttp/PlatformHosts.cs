// Stand-in for the platform's HTTP servers, answering on a LoopbackServer what the client asks,
// from the state kept here and the data file beside the program (ApiData.json: the language and
// game lists):
//   api.example, api-test.example  the live-room API: the room of each uid (a uid not seen yet is
//       an anchor without a room, id 0), the language and game lists, and startLive, which needs
//       a bizToken, gives the uid a room if it has none, stores its title, type, language and
//       business type and marks it live
//   filelog.example  /addFeedBack gives a new feedback id, /uploadLog keeps the file in a folder
//   ylog.example, ylog.telemetry.example, statwup.example  reports: accepted, each written as a line
//   update.example/<name>  the file of that name from the update folder; 404 when absent
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;

namespace LoopbackHttp
{
    public class PlatformHosts
    {
        private const string Api = "/oversea/syvolio/api";

        private class Room
        {
            public long id;
            public string roomTheme = "";
            public long roomType;
            public long roomSort;
            public int lcid;
            public int businessType;
            public string anchorName = "";
            public bool live;
        }

        private readonly JsonElement _langs;
        private readonly JsonElement _games;
        private readonly Dictionary<long, Room> _rooms = new Dictionary<long, Room>();
        private long _lastRoomId = 60000;
        private int _lastFeedbackId;
        private readonly string _updateFolder;
        private readonly string _uploadFolder;
        private readonly TextWriter _log;

        /// <summary>Data from dataFile, update packages from updateFolder, uploaded logs kept in uploadFolder, reports written to log.</summary>
        public PlatformHosts(string dataFile, string updateFolder, string uploadFolder, TextWriter log)
        {
            JsonElement data = JsonDocument.Parse(File.ReadAllText(dataFile)).RootElement;
            _langs = data.GetProperty("worldLangDetailList").Clone();
            _games = data.GetProperty("gameDetailList").Clone();
            _updateFolder = updateFolder;
            _uploadFolder = uploadFolder;
            _log = log;
        }

        public void Register(LoopbackServer server)
        {
            server.On("api.example", "", AnswerApi);
            server.On("api-test.example", "", AnswerApi);
            server.On("filelog.example", "/addFeedBack", AddFeedBack);
            server.On("filelog.example", "/uploadLog", UploadLog);
            foreach (string host in new[] { "ylog.example", "ylog.telemetry.example", "statwup.example" })
            {
                server.On(host, "", Report);
            }
            server.On("update.example", "", Package);
        }

        private HttpReply AnswerApi(HttpRequestData req)
        {
            string path = req.Url.AbsolutePath;
            if (path == Api + "/v1/live/liveLangList")
            {
                return Envelope(req, 200, new { worldLangDetailList = _langs });
            }
            if (path.StartsWith(Api + "/v2/game/gameListForSyvolioAssist/"))
            {
                return Envelope(req, 200, new { gameDetailList = _games });
            }
            if (path.StartsWith(Api + "/v1/liveRoom/liveRoomInfo--"))
            {
                // .../liveRoomInfo--<uid>-<lcid>
                string[] uidLcid = path.Substring(path.IndexOf("--") + 2).Split('-');
                lock (_rooms)
                {
                    long uid = long.Parse(uidLcid[0]);
                    return Envelope(req, 200, RoomInfo(uid, _rooms.TryGetValue(uid, out Room room) ? room : new Room()));
                }
            }
            if (path == Api + "/v1/liveRoom/startLive")
            {
                return StartLive(req);
            }
            return new HttpReply { Status = 404 };
        }

        private HttpReply StartLive(HttpRequestData req)
        {
            Dictionary<string, string> q = req.Query;
            if (!q.TryGetValue("bizToken", out string token) || token == "")
            {
                return HttpReply.Text(JsonSerializer.Serialize(new { code = 401, message = "bizToken required", data = (object)null }));
            }
            long uid = long.Parse(q["udbUserId"]);
            lock (_rooms)
            {
                if (!_rooms.TryGetValue(uid, out Room room))
                {
                    _rooms[uid] = room = new Room();
                }
                if (room.id == 0)
                {
                    room.id = ++_lastRoomId;
                }
                room.roomTheme = q["roomTheme"];
                room.roomType = long.Parse(q["roomType"]);
                room.roomSort = long.Parse(q["roomSort"]);
                room.lcid = int.Parse(q["lcid"]);
                room.businessType = int.Parse(q["businessType"]);
                room.anchorName = q["anchorName"];
                room.live = true;
                return Envelope(req, 200, RoomInfo(uid, room));
            }
        }

        // The room info as the client reads it, the names of its game and language from the lists.
        private object RoomInfo(long uid, Room room)
        {
            return new
            {
                room.id,
                room.roomTheme,
                room.roomType,
                roomTypeName = Name(_games, "id", room.roomType, "name"),
                room.roomSort,
                room.lcid,
                lcidText = Name(_langs, "lcid", room.lcid, "value"),
                room.businessType,
                anchorId = uid,
                userId = uid,
                room.anchorName,
                liveStreamStatus = room.live ? 1 : 0,
            };
        }

        private static string Name(JsonElement list, string key, long value, string name)
        {
            JsonElement item = list.EnumerateArray().FirstOrDefault(e => e.GetProperty(key).GetInt64() == value);
            return item.ValueKind == JsonValueKind.Object ? item.GetProperty(name).GetString() : "";
        }

        /// <summary>
        /// The API's envelope {code, message, data:{result, keyType}}: with keyType 2 in the request
        /// (its query, or its form when posted) the result is the JSON text of the data, otherwise
        /// the data itself.
        /// </summary>
        public static HttpReply Envelope(HttpRequestData req, int code, object result)
        {
            string form = req.Method == "POST" ? req.BodyText : req.Url.Query.TrimStart('?');
            bool asText = form.Split('&').Contains("keyType=2");
            var data = new { result = asText ? JsonSerializer.Serialize(result) : result, keyType = asText ? 2 : 0 };
            return HttpReply.Text(JsonSerializer.Serialize(new { code, message = "", data }));
        }

        private HttpReply AddFeedBack(HttpRequestData req)
        {
            string id = "fb" + Interlocked.Increment(ref _lastFeedbackId);
            Line($"feedback {id} {req.Url.Query}");
            return HttpReply.Text(JsonSerializer.Serialize(new { code = 200, fbId = id }));
        }

        /// <summary>Keeps the file under its feedback id, or under "collect" for a collect request.</summary>
        private HttpReply UploadLog(HttpRequestData req)
        {
            Dictionary<string, string> q = req.Query;
            string folder = Path.Combine(_uploadFolder, q.TryGetValue("fbId", out string id) && id != "" ? Path.GetFileName(id) : "collect");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, Path.GetFileName(q.TryGetValue("name", out string name) ? name : "log"));
            File.WriteAllBytes(file, req.Body);
            Line($"log uploaded {file}");
            return HttpReply.Text(JsonSerializer.Serialize(new { code = 200 }));
        }

        private HttpReply Report(HttpRequestData req)
        {
            Line($"report {req.Url.Host}{req.Url.PathAndQuery} {req.BodyText}");
            return HttpReply.Text("{}");
        }

        private HttpReply Package(HttpRequestData req)
        {
            string file = _updateFolder == null ? null : Path.Combine(_updateFolder, Path.GetFileName(Uri.UnescapeDataString(req.Url.AbsolutePath)));
            if (file == null || !File.Exists(file))
            {
                return new HttpReply { Status = 404 };
            }
            return new HttpReply { ContentType = "application/octet-stream", Body = File.ReadAllBytes(file) };
        }

        private void Line(string text)
        {
            _log.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + text.Replace('\r', ' ').Replace('\n', ' '));
        }
    }
}
