/*
 * Defines five serializable structs for live rooms, room settings and chat notices, each a
 * JceStruct with its own state and nothing shared between classes. Each class overrides WriteTo,
 * ReadFrom and Display, and the three methods walk the same fields in the same tag order. Scalar
 * and string values live in private fields with initializers, and nested structs, lists and the
 * one map live in auto-properties without them. ReadFrom passes every tag as optional and hands in
 * the current value, so a fresh instance's initial state decides what an absent tag reads as.
 * Changing a field means editing all three methods and keeping its tag number unchanged.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace Syvolio
{
    /// <summary>
    /// Minimal settings for opening a room: theme, type, anchor and lcid under tags 0 to 3.
    /// </summary>
    public sealed class LiveParam : JceStruct 
    {
        /// <summary>
        /// The constructor does no work. The initial values are the field initializers at the end
        /// of the class, which C# runs before any constructor body.
        /// </summary>
        public LiveParam() 
        {
        }

        /// <summary>
        /// The setter stores whatever it is given without checking or trimming, so assigning null
        /// replaces the empty default with null.
        /// </summary>
        public string roomTheme
        {
            get
            {
                return _roomTheme;
            }

            set
            {
                _roomTheme = value;
            }
        }

        /// <summary>
        /// Stored as a long and sent under tag 1. LiveRoomView also keeps roomType as a long, so a
        /// value moves between the two without conversion.
        /// </summary>
        public long roomType
        {
            get
            {
                return _roomType;
            }

            set
            {
                _roomType = value;
            }
        }

        public long anchorId
        {
            get
            {
                return _anchorId;
            }

            set
            {
                _anchorId = value;
            }
        }

        /// <summary>
        /// lcid is an int while the ids beside it are longs. The property's static type selects
        /// which Write and Read overload the methods below call.
        /// </summary>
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
        /// The tag order must match ReadFrom and the peer's definition: theme 0, type 1, anchor 2,
        /// lcid 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The C# type of each property picks the Write overload. Changing a property's type
            // therefore changes how its value is encoded even though the tag stays the same.
            _os.Write(roomTheme, 0);
            _os.Write(roomType, 1);
            _os.Write(anchorId, 2);
            _os.Write(lcid, 3);
        }

        /// <summary>
        /// All four tags are optional. A message carrying only some of them keeps the defaults, an
        /// empty theme and zeros, for the rest.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            roomTheme = _is.Read(roomTheme, 0, false);
            // For example, a fresh instance that reads a message holding only tag 0 "Night" and
            // tag 2 55 ends with roomTheme "Night", anchorId 55, roomType 0 and lcid 0.
            roomType = _is.Read(roomType, 1, false);
            anchorId = _is.Read(anchorId, 2, false);
            lcid = _is.Read(lcid, 3, false);
        }

        /// <summary>
        /// Display prints fields in tag order with their property names. It does not affect the
        /// wire format.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // The displayer is built from the caller's builder and nesting level, so each named
            // field below is emitted into that builder at that depth.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // The label strings are only text for the dump. A wrong label misleads anyone reading
            // the output but has no effect on the encoding.
            _ds.Display(roomTheme, "roomTheme");
            _ds.Display(roomType, "roomType");
            _ds.Display(anchorId, "anchorId");
            _ds.Display(lcid, "lcid");
        }

        /// <summary>
        /// String fields start as "" rather than null, so Write and Display always have a value for
        /// them on a fresh instance.
        /// </summary>
        private string _roomTheme = "";
        /// <summary>
        /// Numeric fields start at zero, so an instance whose setters were never called writes
        /// zeros under tags 1 to 3.
        /// </summary>
        private long _roomType = 0;
        private long _anchorId = 0;
        private int _lcid = 0;
    }

    /// <summary>
    /// 直播间信息。
    /// </summary>
    public sealed class LiveRoomParam : JceStruct 
    {
        /// <summary>
        /// No constructor logic. The string and number defaults come from the field initializers at
        /// the end of the class.
        /// </summary>
        public LiveRoomParam() 
        {
        }

        /// <summary>
        /// Unlike the string fields, this property and the lists and baseParam below have no
        /// default, so they stay null until assigned or read.
        /// </summary>
        public UserId userId { get; set; }

        /// <summary>
        /// language and countryCode are free strings that start as "". Nothing in this class checks
        /// their format or length.
        /// </summary>
        public string language
        {
            get
            {
                return _language;
            }

            set
            {
                _language = value;
            }
        }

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

        /// <summary>
        /// The list object itself is handed to WriteTo. Nothing here sorts it or removes duplicate
        /// ids.
        /// </summary>
        public List<long> idList { get; set; }

        /// <summary>
        /// This list has the same element type as idList and is distinguished from it only by tag
        /// 4. Swapping tags 3 and 4 would exchange the two lists on the other side without any
        /// error.
        /// </summary>
        public List<long> anchorIdList { get; set; }

        /// <summary>
        /// A single anchorId under tag 5 sits beside anchorIdList under tag 4, and nothing in this
        /// class keeps the two consistent.
        /// </summary>
        public long anchorId
        {
            get
            {
                return _anchorId;
            }

            set
            {
                _anchorId = value;
            }
        }

        /// <summary>
        /// roomId is a long under tag 6, separate from every id list above.
        /// </summary>
        public long roomId
        {
            get
            {
                return _roomId;
            }

            set
            {
                _roomId = value;
            }
        }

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
        /// A nested value under tag 8, last in the wire order. Like userId, it has to be assigned
        /// by the caller before WriteTo if the peer expects it.
        /// </summary>
        public BaseParam baseParam { get; set; }

        /// <summary>
        /// Writes nine fields under tags 0 to 8, in the same order ReadFrom expects. The struct,
        /// list and baseParam tags carry whatever the properties hold, including null when never
        /// set.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(userId, 0);
            _os.Write(language, 1);
            _os.Write(countryCode, 2);
            // The lists are passed as they are. An empty list and a list that was never assigned
            // are different values handed to the stream.
            _os.Write(idList, 3);
            _os.Write(anchorIdList, 4);
            _os.Write(anchorId, 5);
            _os.Write(roomId, 6);
            _os.Write(lcid, 7);
            _os.Write(baseParam, 8);
        }

        /// <summary>
        /// Every tag is optional (false). A sender that omits a field leaves the current value in
        /// place instead of failing the read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            userId = _is.Read(userId, 0, false);
            language = _is.Read(language, 1, false);
            countryCode = _is.Read(countryCode, 2, false);
            // Each list read uses the current list as its fallback, so the type of the property
            // here is also the type the read produces.
            idList = _is.Read(idList, 3, false);
            anchorIdList = _is.Read(anchorIdList, 4, false);
            anchorId = _is.Read(anchorId, 5, false);
            roomId = _is.Read(roomId, 6, false);
            lcid = _is.Read(lcid, 7, false);
            baseParam = _is.Read(baseParam, 8, false);
        }

        /// <summary>
        /// Nested values and lists are passed to the displayer as objects, so how much detail they
        /// show depends on their own types rather than on this class.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(userId, "userId");
            _ds.Display(language, "language");
            _ds.Display(countryCode, "countryCode");
            _ds.Display(idList, "idList");
            _ds.Display(anchorIdList, "anchorIdList");
            _ds.Display(anchorId, "anchorId");
            _ds.Display(roomId, "roomId");
            _ds.Display(lcid, "lcid");
            _ds.Display(baseParam, "baseParam");
        }

        /// <summary>
        /// Only the strings and numbers have backing fields. A fresh instance therefore encodes
        /// language and countryCode as "" and anchorId, roomId and lcid as 0.
        /// </summary>
        private string _language = "";
        private string _countryCode = "";
        private long _anchorId = 0;
        private long _roomId = 0;
        private int _lcid = 0;
    }

    /// <summary>
    /// The full view of one live room. Tags 0 to 47 cover its text, ids, counters, status codes,
    /// screenshot lists and nested views. Every tag is read as optional.
    /// </summary>
    public sealed class LiveRoomView : JceStruct 
    {
        /// <summary>
        /// No constructor logic. The initial state, including the three default texts and isFollow,
        /// comes entirely from the field initializers below.
        /// </summary>
        public LiveRoomView() 
        {
        }

        /// <summary>
        /// Despite its constant-style name, this is an ordinary settable property. Assigning it
        /// changes only this instance and is sent under tag 0.
        /// </summary>
        public string DEFAULT_ROOM_NAME
        {
            get
            {
                return _DEFAULT_ROOM_NAME;
            }

            set
            {
                _DEFAULT_ROOM_NAME = value;
            }
        }

        public string DEFAULT_ROOM_GAME
        {
            get
            {
                return _DEFAULT_ROOM_GAME;
            }

            set
            {
                _DEFAULT_ROOM_GAME = value;
            }
        }

        public string DEFAULT_LIVE_ANNOUNCEMENT
        {
            get
            {
                return _DEFAULT_LIVE_ANNOUNCEMENT;
            }

            set
            {
                _DEFAULT_LIVE_ANNOUNCEMENT = value;
            }
        }

        /// <summary>
        /// id is a long under tag 3. Nothing in this class links it to roomId in LiveRoomParam.
        /// </summary>
        public long id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        public string roomTheme
        {
            get
            {
                return _roomTheme;
            }

            set
            {
                _roomTheme = value;
            }
        }

        /// <summary>
        /// The name alise appears both here and as the Display label. Renaming the property means
        /// updating that label by hand.
        /// </summary>
        public string alise
        {
            get
            {
                return _alise;
            }

            set
            {
                _alise = value;
            }
        }

        public long roomType
        {
            get
            {
                return _roomType;
            }

            set
            {
                _roomType = value;
            }
        }

        /// <summary>
        /// roomTypeName is its own string under tag 7. Setting roomType does not update it, so the
        /// two can disagree.
        /// </summary>
        public string roomTypeName
        {
            get
            {
                return _roomTypeName;
            }

            set
            {
                _roomTypeName = value;
            }
        }

        /// <summary>
        /// roomSort and businessType are ints with 0 as the default. This class gives no meaning to
        /// particular values.
        /// </summary>
        public int roomSort
        {
            get
            {
                return _roomSort;
            }

            set
            {
                _roomSort = value;
            }
        }

        public int businessType
        {
            get
            {
                return _businessType;
            }

            set
            {
                _businessType = value;
            }
        }

        public string anchorName
        {
            get
            {
                return _anchorName;
            }

            set
            {
                _anchorName = value;
            }
        }

        public string anchorAvatarUrl
        {
            get
            {
                return _anchorAvatarUrl;
            }

            set
            {
                _anchorAvatarUrl = value;
            }
        }

        public string anchorAnnouncement
        {
            get
            {
                return _anchorAnnouncement;
            }

            set
            {
                _anchorAnnouncement = value;
            }
        }

        public string anchorCountryCode
        {
            get
            {
                return _anchorCountryCode;
            }

            set
            {
                _anchorCountryCode = value;
            }
        }

        /// <summary>
        /// eventId under tag 14 and eventRoomListView under tag 15 are independent. Nothing checks
        /// that the list matches the id.
        /// </summary>
        public long eventId
        {
            get
            {
                return _eventId;
            }

            set
            {
                _eventId = value;
            }
        }

        public List<EventRoomView> eventRoomListView { get; set; }

        public string headImg
        {
            get
            {
                return _headImg;
            }

            set
            {
                _headImg = value;
            }
        }

        public string backgroundImg
        {
            get
            {
                return _backgroundImg;
            }

            set
            {
                _backgroundImg = value;
            }
        }

        /// <summary>
        /// anchorId and userId are both plain longs under tags 18 and 19, and setting one does not
        /// change the other.
        /// </summary>
        public long anchorId
        {
            get
            {
                return _anchorId;
            }

            set
            {
                _anchorId = value;
            }
        }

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

        /// <summary>
        /// viewerNum and fanCount are longs carried as given. Negative values are not rejected
        /// here.
        /// </summary>
        public long viewerNum
        {
            get
            {
                return _viewerNum;
            }

            set
            {
                _viewerNum = value;
            }
        }

        public long fanCount
        {
            get
            {
                return _fanCount;
            }

            set
            {
                _fanCount = value;
            }
        }

        /// <summary>
        /// The setter stores the value unchanged. Because the field starts true, code building a
        /// view must set false explicitly for a false value to be sent.
        /// </summary>
        public bool isFollow
        {
            get
            {
                return _isFollow;
            }

            set
            {
                _isFollow = value;
            }
        }

        /// <summary>
        /// roomScreenshots, showScreenshots and anchorScreenshots share the element type
        /// RoomScreenshotsView and are told apart only by tags 23, 37 and 44.
        /// </summary>
        public List<RoomScreenshotsView> roomScreenshots { get; set; }

        /// <summary>
        /// roomNumbering is a string, not a number, so leading zeros or letters pass through
        /// unchanged.
        /// </summary>
        public string roomNumbering
        {
            get
            {
                return _roomNumbering;
            }

            set
            {
                _roomNumbering = value;
            }
        }

        /// <summary>
        /// onlineStatus and liveStreamStatus are int codes that default to 0. This class neither
        /// checks nor interprets them.
        /// </summary>
        public int onlineStatus
        {
            get
            {
                return _onlineStatus;
            }

            set
            {
                _onlineStatus = value;
            }
        }

        public int liveStreamStatus
        {
            get
            {
                return _liveStreamStatus;
            }

            set
            {
                _liveStreamStatus = value;
            }
        }

        /// <summary>
        /// lcid under tag 27 and lcidText under tag 28 are stored separately. Changing one leaves
        /// the other as it was.
        /// </summary>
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

        public string lcidText
        {
            get
            {
                return _lcidText;
            }

            set
            {
                _lcidText = value;
            }
        }

        /// <summary>
        /// createdTime, updatedTime and endLiveTime travel as raw longs. No conversion or range
        /// check happens in this class.
        /// </summary>
        public long createdTime
        {
            get
            {
                return _createdTime;
            }

            set
            {
                _createdTime = value;
            }
        }

        public long updatedTime
        {
            get
            {
                return _updatedTime;
            }

            set
            {
                _updatedTime = value;
            }
        }

        /// <summary>
        /// The teamRoomViews list and the scalar teamId under tag 32 are independent fields.
        /// </summary>
        public List<TeamRoomView> teamRoomViews { get; set; }

        public int teamId
        {
            get
            {
                return _teamId;
            }

            set
            {
                _teamId = value;
            }
        }

        /// <summary>
        /// isLottery and isGuessing are ints rather than bools, so any int value, not only 0 or 1,
        /// is carried through.
        /// </summary>
        public int isLottery
        {
            get
            {
                return _isLottery;
            }

            set
            {
                _isLottery = value;
            }
        }

        public int microPKStatus
        {
            get
            {
                return _microPKStatus;
            }

            set
            {
                _microPKStatus = value;
            }
        }

        /// <summary>
        /// A nested view under tag 35. It is one of the two single nested structs in this class,
        /// the other being roomLineInfo under tag 42.
        /// </summary>
        public StarLiveRoomView starLiveRoomView { get; set; }

        public long endLiveTime
        {
            get
            {
                return _endLiveTime;
            }

            set
            {
                _endLiveTime = value;
            }
        }

        public List<RoomScreenshotsView> showScreenshots { get; set; }

        public string aiRecommend
        {
            get
            {
                return _aiRecommend;
            }

            set
            {
                _aiRecommend = value;
            }
        }

        /// <summary>
        /// coverLabels and anchorLabels are separate lists with different element types, under tags
        /// 39 and 40.
        /// </summary>
        public List<CoverLabelView> coverLabels { get; set; }

        public List<AnchorLabelView> anchorLabels { get; set; }

        public int isGuessing
        {
            get
            {
                return _isGuessing;
            }

            set
            {
                _isGuessing = value;
            }
        }

        public RoomLineInfo roomLineInfo { get; set; }

        public string avatarBoxUrl
        {
            get
            {
                return _avatarBoxUrl;
            }

            set
            {
                _avatarBoxUrl = value;
            }
        }

        public List<RoomScreenshotsView> anchorScreenshots { get; set; }

        /// <summary>
        /// mStreamPkg is an opaque string under tag 45 that this class neither parses nor checks.
        /// </summary>
        public string mStreamPkg
        {
            get
            {
                return _mStreamPkg;
            }

            set
            {
                _mStreamPkg = value;
            }
        }

        /// <summary>
        /// superscriptType under tag 46 and superscriptText under tag 47 are set independently, and
        /// nothing ties the text to the type.
        /// </summary>
        public int superscriptType
        {
            get
            {
                return _superscriptType;
            }

            set
            {
                _superscriptType = value;
            }
        }

        public string superscriptText
        {
            get
            {
                return _superscriptText;
            }

            set
            {
                _superscriptText = value;
            }
        }

        /// <summary>
        /// Tag numbers are the wire contract, 0 to 47 here. The reader matches by tag, not by
        /// position. Renumbering or reusing a tag breaks compatibility with the other side, so new
        /// fields must take the next unused tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(DEFAULT_ROOM_NAME, 0);
            _os.Write(DEFAULT_ROOM_GAME, 1);
            _os.Write(DEFAULT_LIVE_ANNOUNCEMENT, 2);
            _os.Write(id, 3);
            _os.Write(roomTheme, 4);
            _os.Write(alise, 5);
            _os.Write(roomType, 6);
            _os.Write(roomTypeName, 7);
            _os.Write(roomSort, 8);
            _os.Write(businessType, 9);
            _os.Write(anchorName, 10);
            _os.Write(anchorAvatarUrl, 11);
            _os.Write(anchorAnnouncement, 12);
            _os.Write(anchorCountryCode, 13);
            _os.Write(eventId, 14);
            // The list and struct tags in this method are 15, 23, 31, 35, 37, 39, 40, 42 and 44.
            // On a fresh instance every one of them holds null until assigned.
            _os.Write(eventRoomListView, 15);
            _os.Write(headImg, 16);
            _os.Write(backgroundImg, 17);
            _os.Write(anchorId, 18);
            _os.Write(userId, 19);
            _os.Write(viewerNum, 20);
            _os.Write(fanCount, 21);
            // isFollow is the only bool this class writes, and on a fresh view it goes out as
            // true.
            _os.Write(isFollow, 22);
            _os.Write(roomScreenshots, 23);
            _os.Write(roomNumbering, 24);
            _os.Write(onlineStatus, 25);
            _os.Write(liveStreamStatus, 26);
            _os.Write(lcid, 27);
            _os.Write(lcidText, 28);
            _os.Write(createdTime, 29);
            _os.Write(updatedTime, 30);
            _os.Write(teamRoomViews, 31);
            _os.Write(teamId, 32);
            _os.Write(isLottery, 33);
            _os.Write(microPKStatus, 34);
            _os.Write(starLiveRoomView, 35);
            _os.Write(endLiveTime, 36);
            _os.Write(showScreenshots, 37);
            _os.Write(aiRecommend, 38);
            _os.Write(coverLabels, 39);
            _os.Write(anchorLabels, 40);
            _os.Write(isGuessing, 41);
            _os.Write(roomLineInfo, 42);
            _os.Write(avatarBoxUrl, 43);
            _os.Write(anchorScreenshots, 44);
            _os.Write(mStreamPkg, 45);
            _os.Write(superscriptType, 46);
            // Tag 47 is the highest. A new field would take 48 and needs matching lines in
            // ReadFrom and Display.
            _os.Write(superscriptText, 47);
        }

        /// <summary>
        /// Each Read passes the property's current value as the fallback. A missing optional tag
        /// therefore keeps whatever the instance already holds, which is the field default on a
        /// fresh instance. Reusing an instance carries old values into a new read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // For example, a fresh instance that reads a message holding only tag 3 with 42 ends
            // with id 42, roomTheme "", viewerNum 0, isFollow true and DEFAULT_ROOM_NAME still
            // holding its initial text.
            DEFAULT_ROOM_NAME = _is.Read(DEFAULT_ROOM_NAME, 0, false);
            DEFAULT_ROOM_GAME = _is.Read(DEFAULT_ROOM_GAME, 1, false);
            DEFAULT_LIVE_ANNOUNCEMENT = _is.Read(DEFAULT_LIVE_ANNOUNCEMENT, 2, false);
            id = _is.Read(id, 3, false);
            roomTheme = _is.Read(roomTheme, 4, false);
            alise = _is.Read(alise, 5, false);
            roomType = _is.Read(roomType, 6, false);
            roomTypeName = _is.Read(roomTypeName, 7, false);
            roomSort = _is.Read(roomSort, 8, false);
            businessType = _is.Read(businessType, 9, false);
            anchorName = _is.Read(anchorName, 10, false);
            anchorAvatarUrl = _is.Read(anchorAvatarUrl, 11, false);
            anchorAnnouncement = _is.Read(anchorAnnouncement, 12, false);
            anchorCountryCode = _is.Read(anchorCountryCode, 13, false);
            eventId = _is.Read(eventId, 14, false);
            // The list and struct properties are auto-properties without an initializer, so they
            // start out null.
            eventRoomListView = _is.Read(eventRoomListView, 15, false);
            headImg = _is.Read(headImg, 16, false);
            backgroundImg = _is.Read(backgroundImg, 17, false);
            anchorId = _is.Read(anchorId, 18, false);
            // userId is a long here, but in LiveRoomParam it is a UserId struct. Values cannot be
            // copied across these two structs by name alone.
            userId = _is.Read(userId, 19, false);
            viewerNum = _is.Read(viewerNum, 20, false);
            fanCount = _is.Read(fanCount, 21, false);
            isFollow = _is.Read(isFollow, 22, false);
            roomScreenshots = _is.Read(roomScreenshots, 23, false);
            roomNumbering = _is.Read(roomNumbering, 24, false);
            onlineStatus = _is.Read(onlineStatus, 25, false);
            liveStreamStatus = _is.Read(liveStreamStatus, 26, false);
            // The name lcid uses tag 27 here, tag 3 in LiveParam and tag 7 in LiveRoomParam. Tags
            // are numbered per struct, so the same name need not share a number.
            lcid = _is.Read(lcid, 27, false);
            lcidText = _is.Read(lcidText, 28, false);
            createdTime = _is.Read(createdTime, 29, false);
            updatedTime = _is.Read(updatedTime, 30, false);
            teamRoomViews = _is.Read(teamRoomViews, 31, false);
            teamId = _is.Read(teamId, 32, false);
            isLottery = _is.Read(isLottery, 33, false);
            microPKStatus = _is.Read(microPKStatus, 34, false);
            starLiveRoomView = _is.Read(starLiveRoomView, 35, false);
            endLiveTime = _is.Read(endLiveTime, 36, false);
            showScreenshots = _is.Read(showScreenshots, 37, false);
            aiRecommend = _is.Read(aiRecommend, 38, false);
            coverLabels = _is.Read(coverLabels, 39, false);
            anchorLabels = _is.Read(anchorLabels, 40, false);
            isGuessing = _is.Read(isGuessing, 41, false);
            roomLineInfo = _is.Read(roomLineInfo, 42, false);
            avatarBoxUrl = _is.Read(avatarBoxUrl, 43, false);
            anchorScreenshots = _is.Read(anchorScreenshots, 44, false);
            mStreamPkg = _is.Read(mStreamPkg, 45, false);
            superscriptType = _is.Read(superscriptType, 46, false);
            // The read stops at tag 47. A field that is written but given no line here would never
            // be restored on this side.
            superscriptText = _is.Read(superscriptText, 47, false);
        }

        /// <summary>
        /// Prints all 48 fields in tag order, including the three default texts.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // The output follows the same 0 to 47 order as WriteTo, so a dump can be checked
            // against the tag list directly.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(DEFAULT_ROOM_NAME, "DEFAULT_ROOM_NAME");
            _ds.Display(DEFAULT_ROOM_GAME, "DEFAULT_ROOM_GAME");
            _ds.Display(DEFAULT_LIVE_ANNOUNCEMENT, "DEFAULT_LIVE_ANNOUNCEMENT");
            _ds.Display(id, "id");
            _ds.Display(roomTheme, "roomTheme");
            _ds.Display(alise, "alise");
            _ds.Display(roomType, "roomType");
            _ds.Display(roomTypeName, "roomTypeName");
            _ds.Display(roomSort, "roomSort");
            _ds.Display(businessType, "businessType");
            _ds.Display(anchorName, "anchorName");
            _ds.Display(anchorAvatarUrl, "anchorAvatarUrl");
            _ds.Display(anchorAnnouncement, "anchorAnnouncement");
            _ds.Display(anchorCountryCode, "anchorCountryCode");
            _ds.Display(eventId, "eventId");
            _ds.Display(eventRoomListView, "eventRoomListView");
            _ds.Display(headImg, "headImg");
            _ds.Display(backgroundImg, "backgroundImg");
            _ds.Display(anchorId, "anchorId");
            _ds.Display(userId, "userId");
            _ds.Display(viewerNum, "viewerNum");
            _ds.Display(fanCount, "fanCount");
            _ds.Display(isFollow, "isFollow");
            _ds.Display(roomScreenshots, "roomScreenshots");
            _ds.Display(roomNumbering, "roomNumbering");
            _ds.Display(onlineStatus, "onlineStatus");
            _ds.Display(liveStreamStatus, "liveStreamStatus");
            _ds.Display(lcid, "lcid");
            _ds.Display(lcidText, "lcidText");
            _ds.Display(createdTime, "createdTime");
            _ds.Display(updatedTime, "updatedTime");
            _ds.Display(teamRoomViews, "teamRoomViews");
            _ds.Display(teamId, "teamId");
            _ds.Display(isLottery, "isLottery");
            _ds.Display(microPKStatus, "microPKStatus");
            _ds.Display(starLiveRoomView, "starLiveRoomView");
            _ds.Display(endLiveTime, "endLiveTime");
            _ds.Display(showScreenshots, "showScreenshots");
            _ds.Display(aiRecommend, "aiRecommend");
            _ds.Display(coverLabels, "coverLabels");
            _ds.Display(anchorLabels, "anchorLabels");
            _ds.Display(isGuessing, "isGuessing");
            _ds.Display(roomLineInfo, "roomLineInfo");
            _ds.Display(avatarBoxUrl, "avatarBoxUrl");
            _ds.Display(anchorScreenshots, "anchorScreenshots");
            _ds.Display(mStreamPkg, "mStreamPkg");
            _ds.Display(superscriptType, "superscriptType");
            _ds.Display(superscriptText, "superscriptText");
        }

        /// <summary>
        /// These three defaults are serialized as tags 0 to 2 like any other field. They are not
        /// constants: a received message can overwrite them, and a missing tag leaves the text
        /// given here.
        /// </summary>
        private string _DEFAULT_ROOM_NAME = "xxx's Live Channel";
        private string _DEFAULT_ROOM_GAME = "unknow";
        private string _DEFAULT_LIVE_ANNOUNCEMENT = "Hi! New streamer here. Hope you enjoy my livestreams and feel free to tap that follow button!";
        /// <summary>
        /// From here on, numbers start at 0 and strings at "", apart from the isFollow flag noted
        /// below.
        /// </summary>
        private long _id = 0;
        private string _roomTheme = "";
        private string _alise = "";
        private long _roomType = 0;
        private string _roomTypeName = "";
        private int _roomSort = 0;
        private int _businessType = 0;
        private string _anchorName = "";
        private string _anchorAvatarUrl = "";
        private string _anchorAnnouncement = "";
        private string _anchorCountryCode = "";
        private long _eventId = 0;
        private string _headImg = "";
        private string _backgroundImg = "";
        private long _anchorId = 0;
        private long _userId = 0;
        private long _viewerNum = 0;
        private long _fanCount = 0;
        /// <summary>
        /// This is the only boolean in these structs that defaults to true. A view read from a
        /// message that lacks tag 22 reports isFollow as true.
        /// </summary>
        private bool _isFollow = true;
        private string _roomNumbering = "";
        private int _onlineStatus = 0;
        private int _liveStreamStatus = 0;
        private int _lcid = 0;
        private string _lcidText = "";
        private long _createdTime = 0;
        private long _updatedTime = 0;
        private int _teamId = 0;
        private int _isLottery = 0;
        private int _microPKStatus = 0;
        private long _endLiveTime = 0;
        private string _aiRecommend = "";
        private int _isGuessing = 0;
        private string _avatarBoxUrl = "";
        private string _mStreamPkg = "";
        private int _superscriptType = 0;
        private string _superscriptText = "";
    }

    /// <summary>
    /// A streamer's live settings. Field names carry type prefixes: l for long, m for map, s for
    /// string, i for int.
    /// </summary>
    public sealed class LiveSetting : JceStruct 
    {
        /// <summary>
        /// No constructor logic. The map stays unset and the other fields take their initializers.
        /// </summary>
        public LiveSetting() 
        {
        }

        /// <summary>
        /// The room type is a long under tag 0 here, the same type as roomType in LiveParam and
        /// LiveRoomView.
        /// </summary>
        public long lRoomType
        {
            get
            {
                return _lRoomType;
            }

            set
            {
                _lRoomType = value;
            }
        }

        /// <summary>
        /// A string-to-string map without an initializer. It is null until read or assigned.
        /// </summary>
        public Dictionary<string, string> mRoomTypeNameLang { get; set; }

        /// <summary>
        /// sRoomTheme starts as "" and is stored without checks.
        /// </summary>
        public string sRoomTheme
        {
            get
            {
                return _sRoomTheme;
            }

            set
            {
                _sRoomTheme = value;
            }
        }

        /// <summary>
        /// iLcid is the int under tag 3, matching the int type used for lcid in the other structs.
        /// </summary>
        public int iLcid
        {
            get
            {
                return _iLcid;
            }

            set
            {
                _iLcid = value;
            }
        }

        /// <summary>
        /// iTemplateType, iBusinessType and iRoomSort are ints with 0 as the default. This class
        /// gives no meaning to particular values.
        /// </summary>
        public int iTemplateType
        {
            get
            {
                return _iTemplateType;
            }

            set
            {
                _iTemplateType = value;
            }
        }

        public int iBusinessType
        {
            get
            {
                return _iBusinessType;
            }

            set
            {
                _iBusinessType = value;
            }
        }

        public int iRoomSort
        {
            get
            {
                return _iRoomSort;
            }

            set
            {
                _iRoomSort = value;
            }
        }

        /// <summary>
        /// Writes tags 0 to 6. The map goes at tag 1 between the room type and the theme, so moving
        /// it would shift what the peer decodes.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // For example, with lRoomType 3, iRoomSort 5 and nothing else set, the calls carry 3
            // under tag 0, 5 under tag 6 and the defaults under the tags in between.
            _os.Write(lRoomType, 0);
            _os.Write(mRoomTypeNameLang, 1);
            _os.Write(sRoomTheme, 2);
            _os.Write(iLcid, 3);
            _os.Write(iTemplateType, 4);
            _os.Write(iBusinessType, 5);
            _os.Write(iRoomSort, 6);
        }

        /// <summary>
        /// Reads tags 0 to 6 with the current values as fallbacks, mirroring WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lRoomType = _is.Read(lRoomType, 0, false);
            // The map read takes the current map as its prototype and gives back that type, so
            // the value passed here must be of the same dictionary type.
            mRoomTypeNameLang = _is.Read(mRoomTypeNameLang, 1, false);
            // The scalars after the map fall back to their current values one by one, just as in
            // the other structs.
            sRoomTheme = _is.Read(sRoomTheme, 2, false);
            iLcid = _is.Read(iLcid, 3, false);
            iTemplateType = _is.Read(iTemplateType, 4, false);
            iBusinessType = _is.Read(iBusinessType, 5, false);
            iRoomSort = _is.Read(iRoomSort, 6, false);
        }

        /// <summary>
        /// The map is handed to the displayer whole, so its entries print in whatever order the
        /// displayer enumerates them.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lRoomType, "lRoomType");
            _ds.Display(mRoomTypeNameLang, "mRoomTypeNameLang");
            _ds.Display(sRoomTheme, "sRoomTheme");
            _ds.Display(iLcid, "iLcid");
            _ds.Display(iTemplateType, "iTemplateType");
            _ds.Display(iBusinessType, "iBusinessType");
            _ds.Display(iRoomSort, "iRoomSort");
        }

        /// <summary>
        /// There is no backing field for the map, because it lives in the auto-property above.
        /// </summary>
        private long _lRoomType = 0;
        private string _sRoomTheme = "";
        private int _iLcid = 0;
        private int _iTemplateType = 0;
        private int _iBusinessType = 0;
        private int _iRoomSort = 0;
    }

    /// <summary>
    /// 消息结构体。
    /// </summary>
    public sealed class MessageNotice : JceStruct 
    {
        /// <summary>
        /// No constructor logic. The scalars and flags take their initializers, and the nested
        /// values and lists stay unset.
        /// </summary>
        public MessageNotice() 
        {
        }

        /// <summary>
        /// tUserInfo, tFormat, tBulletFormat, tNickNameFormat and the three lists have no
        /// initializer and start null on a new instance.
        /// </summary>
        public SenderInfo tUserInfo { get; set; }

        /// <summary>
        /// The room under tag 1, held as a long like roomId in LiveRoomParam.
        /// </summary>
        public long lRoomId
        {
            get
            {
                return _lRoomId;
            }

            set
            {
                _lRoomId = value;
            }
        }

        /// <summary>
        /// The message text under tag 2 is stored as given. No filtering or length limit is applied
        /// here.
        /// </summary>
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

        /// <summary>
        /// iShowMode and iTermType are int codes that default to 0, and this class gives them no
        /// meaning.
        /// </summary>
        public int iShowMode
        {
            get
            {
                return _iShowMode;
            }

            set
            {
                _iShowMode = value;
            }
        }

        /// <summary>
        /// tFormat under tag 4 and tBulletFormat under tag 5 are separate nested values, each
        /// assigned independently.
        /// </summary>
        public ContentFormat tFormat { get; set; }

        public BulletFormat tBulletFormat { get; set; }

        public int iTermType
        {
            get
            {
                return _iTermType;
            }

            set
            {
                _iTermType = value;
            }
        }

        /// <summary>
        /// The prefix and suffix lists share DecorationInfo and are told apart only by tags 7 and
        /// 8.
        /// </summary>
        public List<DecorationInfo> vDecorationPrefix { get; set; }

        public List<DecorationInfo> vDecorationSuffix { get; set; }

        /// <summary>
        /// The mention list under tag 9 holds UidNickName entries. Nothing here checks that they
        /// appear in sContent.
        /// </summary>
        public List<UidNickName> vAtSomeone { get; set; }

        public long lPid
        {
            get
            {
                return _lPid;
            }

            set
            {
                _lPid = value;
            }
        }

        public string sAvatar
        {
            get
            {
                return _sAvatar;
            }

            set
            {
                _sAvatar = value;
            }
        }

        /// <summary>
        /// lCombo is a long under tag 12, carried as given without a range check.
        /// </summary>
        public long lCombo
        {
            get
            {
                return _lCombo;
            }

            set
            {
                _lCombo = value;
            }
        }

        /// <summary>
        /// bFindSWord, bIsVIP and bIsCamp are plain bools under tags 13 to 15, and each is set on
        /// its own.
        /// </summary>
        public bool bFindSWord
        {
            get
            {
                return _bFindSWord;
            }

            set
            {
                _bFindSWord = value;
            }
        }

        public bool bIsVIP
        {
            get
            {
                return _bIsVIP;
            }

            set
            {
                _bIsVIP = value;
            }
        }

        public bool bIsCamp
        {
            get
            {
                return _bIsCamp;
            }

            set
            {
                _bIsCamp = value;
            }
        }

        public NickNameFormat tNickNameFormat { get; set; }

        /// <summary>
        /// iRoyalLevel is an int under tag 17 that starts at 0. No range is enforced here.
        /// </summary>
        public int iRoyalLevel
        {
            get
            {
                return _iRoyalLevel;
            }

            set
            {
                _iRoyalLevel = value;
            }
        }

        /// <summary>
        /// bIsPickMe is under tag 18, after tNickNameFormat and iRoyalLevel rather than next to the
        /// other flags.
        /// </summary>
        public bool bIsPickMe
        {
            get
            {
                return _bIsPickMe;
            }

            set
            {
                _bIsPickMe = value;
            }
        }

        /// <summary>
        /// The write order follows the tags 0 to 18. ReadFrom and Display use the same order, so
        /// all three must change together.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The struct and list tags in this method are 0, 4, 5, 7, 8, 9 and 16, and the bools
            // are 13, 14, 15 and 18.
            _os.Write(tUserInfo, 0);
            _os.Write(lRoomId, 1);
            _os.Write(sContent, 2);
            _os.Write(iShowMode, 3);
            _os.Write(tFormat, 4);
            _os.Write(tBulletFormat, 5);
            _os.Write(iTermType, 6);
            _os.Write(vDecorationPrefix, 7);
            _os.Write(vDecorationSuffix, 8);
            _os.Write(vAtSomeone, 9);
            _os.Write(lPid, 10);
            _os.Write(sAvatar, 11);
            _os.Write(lCombo, 12);
            _os.Write(bFindSWord, 13);
            _os.Write(bIsVIP, 14);
            _os.Write(bIsCamp, 15);
            _os.Write(tNickNameFormat, 16);
            _os.Write(iRoyalLevel, 17);
            _os.Write(bIsPickMe, 18);
        }

        /// <summary>
        /// All tags are optional. A message without decorations or mentions keeps the prior list
        /// values, which are null on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // For example, a fresh notice that reads a message holding only tag 1 with 7 and tag 2
            // with "hi" ends with lRoomId 7, sContent "hi", tUserInfo unset and all four flags
            // false.
            tUserInfo = _is.Read(tUserInfo, 0, false);
            lRoomId = _is.Read(lRoomId, 1, false);
            sContent = _is.Read(sContent, 2, false);
            iShowMode = _is.Read(iShowMode, 3, false);
            tFormat = _is.Read(tFormat, 4, false);
            tBulletFormat = _is.Read(tBulletFormat, 5, false);
            iTermType = _is.Read(iTermType, 6, false);
            vDecorationPrefix = _is.Read(vDecorationPrefix, 7, false);
            vDecorationSuffix = _is.Read(vDecorationSuffix, 8, false);
            vAtSomeone = _is.Read(vAtSomeone, 9, false);
            lPid = _is.Read(lPid, 10, false);
            sAvatar = _is.Read(sAvatar, 11, false);
            lCombo = _is.Read(lCombo, 12, false);
            bFindSWord = _is.Read(bFindSWord, 13, false);
            bIsVIP = _is.Read(bIsVIP, 14, false);
            bIsCamp = _is.Read(bIsCamp, 15, false);
            // tNickNameFormat is read after the three flags and before iRoyalLevel, which matches
            // its tag 16 position in WriteTo.
            tNickNameFormat = _is.Read(tNickNameFormat, 16, false);
            iRoyalLevel = _is.Read(iRoyalLevel, 17, false);
            bIsPickMe = _is.Read(bIsPickMe, 18, false);
        }

        /// <summary>
        /// Display output follows the tag order, which makes two dumps line up field by field.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // The labels repeat the property names exactly. Renaming a property means updating its
            // label here as well.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserInfo, "tUserInfo");
            _ds.Display(lRoomId, "lRoomId");
            _ds.Display(sContent, "sContent");
            _ds.Display(iShowMode, "iShowMode");
            _ds.Display(tFormat, "tFormat");
            _ds.Display(tBulletFormat, "tBulletFormat");
            _ds.Display(iTermType, "iTermType");
            _ds.Display(vDecorationPrefix, "vDecorationPrefix");
            _ds.Display(vDecorationSuffix, "vDecorationSuffix");
            _ds.Display(vAtSomeone, "vAtSomeone");
            _ds.Display(lPid, "lPid");
            _ds.Display(sAvatar, "sAvatar");
            _ds.Display(lCombo, "lCombo");
            _ds.Display(bFindSWord, "bFindSWord");
            _ds.Display(bIsVIP, "bIsVIP");
            _ds.Display(bIsCamp, "bIsCamp");
            _ds.Display(tNickNameFormat, "tNickNameFormat");
            _ds.Display(iRoyalLevel, "iRoyalLevel");
            _ds.Display(bIsPickMe, "bIsPickMe");
        }

        /// <summary>
        /// Numeric defaults are 0 and string defaults are "", so a message missing lRoomId reads as
        /// room 0.
        /// </summary>
        private long _lRoomId = 0;
        private string _sContent = "";
        private int _iShowMode = 0;
        private int _iTermType = 0;
        private long _lPid = 0;
        private string _sAvatar = "";
        private long _lCombo = 0;
        /// <summary>
        /// All flags default to false, so an absent tag reads as not set.
        /// </summary>
        private bool _bFindSWord = false;
        private bool _bIsVIP = false;
        private bool _bIsCamp = false;
        /// <summary>
        /// iRoyalLevel starts at 0, so a notice that lacks tag 17 reads as level 0.
        /// </summary>
        private int _iRoyalLevel = 0;
        private bool _bIsPickMe = false;
    }
}
