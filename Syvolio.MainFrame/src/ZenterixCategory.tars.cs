/*
 * Defines three Jce wire structs for live-category requests and responses, each holding a single
 * field at tag 0. The two requests carry a BaseParam, and the response carries a list of
 * GameEntity. WriteTo and ReadFrom use the same tag, so a struct written by one side reads back
 * field for field. Display renders that field into a StringBuilder at the given indent level.
 */
using System.Collections.Generic;
using System.Text;

namespace Syvolio
{
    public sealed class LiveLanguageReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Null until a caller sets it or ReadFrom fills it. WriteTo hands it to the stream
        /// unchanged at tag 0.
        /// </summary>
        Syvolio.BaseParam _baseParam = null;
        public Syvolio.BaseParam baseParam
        {
            get
            {
                return _baseParam;
            }
            set
            {
                _baseParam = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(_baseParam, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The current value is passed in as the type template, and the false flag marks tag 0
            // as optional, so a stream without this tag does not fail the read.
            _baseParam = _is.Read(_baseParam, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(_baseParam, "baseParam");
        }

        /// <summary>
        /// Leaves baseParam null, so set it before calling WriteTo if a value should go on the
        /// wire.
        /// </summary>
        public LiveLanguageReq() { }
    }

    public sealed class LiveCategoryListRsp : Wup.Jce.JceStruct
    {
        List<Syvolio.GameEntity> _gameDetailList = null;
        public List<Syvolio.GameEntity> gameDetailList
        {
            get
            {
                return _gameDetailList;
            }
            set
            {
                _gameDetailList = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Written through Write(object), so the stream picks its list encoding at run time; the element type
            // on read comes from the existing list's type.
            _os.Write(_gameDetailList, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            _gameDetailList = _is.Read(_gameDetailList, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            // The explicit GameEntity type argument selects the list overload of Display.
            _ds.Display<Syvolio.GameEntity>(_gameDetailList, "gameDetailList");
        }

        public LiveCategoryListRsp() { }
    }

    /// <summary>
    /// Has the same layout as LiveLanguageReq, a lone BaseParam at tag 0, so the bytes alone do not
    /// tell the two apart.
    /// </summary>
    public sealed class LiveCategoryListPcReq : Wup.Jce.JceStruct
    {
        Syvolio.BaseParam _baseParam = null;
        public Syvolio.BaseParam baseParam
        {
            get
            {
                return _baseParam;
            }
            set
            {
                _baseParam = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(_baseParam, 0);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            _baseParam = _is.Read(_baseParam, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(_baseParam, "baseParam");
        }

        public LiveCategoryListPcReq() { }
    }
}
