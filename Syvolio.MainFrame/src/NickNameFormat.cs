/*
 * Holds a pair of unsigned colour values for a normal mode and a night mode, and moves them
 * through Jce tags 0 and 1; Display prints both.
 */
using System.Text;
using Wup.Jce;

namespace Syvolio
{
    public sealed class NickNameFormat : JceStruct
    {
        /// <summary>
        /// The literals are written as long and cast because they exceed the int range while
        /// fitting uint. These non-zero defaults are what a decoded object keeps when tag 0 or tag
        /// 1 is absent, since ReadFrom uses the current value as the fallback.
        /// </summary>
        private uint _iNormalModeColor = (uint) 4287270602L;
        private uint _iNightModeColor = (uint) 4286347469L;
        public uint iNormalModeColor { get { return _iNormalModeColor; } set{_iNormalModeColor = value; } }
        public uint iNightModeColor { get { return _iNightModeColor; } set{_iNightModeColor = value; } }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iNormalModeColor, 0);
            _os.Write(iNightModeColor, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            iNormalModeColor = _is.Read(iNormalModeColor, 0, false);
            iNightModeColor = _is.Read(iNightModeColor, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer (_os, _level);
            _ds.Display(iNormalModeColor, "iNormalModeColor");
            _ds.Display(iNightModeColor, "iNightModeColor");
        }
    }
}
