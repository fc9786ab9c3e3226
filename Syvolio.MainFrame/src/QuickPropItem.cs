/*
 * Wraps a single int prop id, written and read under tag 0 and printed by Display as iPropId.
 */
namespace Syvolio {
    using Wup.Jce;
    
    
    public sealed class QuickPropItem : JceStruct {
        
        /// <summary>
        /// Starts at 0, which ReadFrom keeps when tag 0 is absent.
        /// </summary>
        private int _iPropId;
        
        public int iPropId {
            get {
                return this._iPropId;
            }
            set {
                this._iPropId = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this._iPropId, 0);
        }
        
        public override void ReadFrom(JceInputStream _is) {
            this._iPropId = _is.Read(this._iPropId, 0, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this._iPropId, "iPropId");
        }
    }
}
