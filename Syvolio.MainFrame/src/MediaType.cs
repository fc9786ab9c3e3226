namespace Syvolio
{
    public enum MediaType
    {
        /// <summary>
        /// No member has the value 0, so a default MediaType is not a playable format.
        /// </summary>
        Media_Flv = 1,     //flv
        Media_Hls = 2,     //hls
        Media_Rtmp = 3,    //rtmp
    }
}
