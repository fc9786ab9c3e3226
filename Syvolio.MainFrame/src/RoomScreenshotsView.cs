/*
 * Pairs an int screenshot key with a url string, serialized under tags 0 and 1 and printed by
 * Display under the property names.
 */
namespace Syvolio {
    using Wup.Jce;
    
    
    public sealed class RoomScreenshotsView : JceStruct {
        
        private int _screenshotKey;
        
        /// <summary>
        /// Starts empty and stays empty when tag 1 is missing from the stream.
        /// </summary>
        private string _url = "";
        
        public int screenshotKey {
            get {
                return this._screenshotKey;
            }
            set {
                this._screenshotKey = value;
            }
        }
        
        public string url {
            get {
                return this._url;
            }
            set {
                this._url = value;
            }
        }
        
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this._screenshotKey, 0);
            _os.Write(this._url, 1, false);
        }
        
        /// <summary>
        /// Both reads keep the current value for a missing tag, so a reused object keeps its old
        /// url if a stream carries only tag 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this._screenshotKey = _is.Read(this._screenshotKey, 0, false);
            this._url = _is.Read(this._url, 1, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level) {
            JceDisplayer _jd_1 = new JceDisplayer(_os, _level);
            _jd_1.Display(this._screenshotKey, "screenshotKey");
            _jd_1.Display(this._url, "url");
        }
    }
}
