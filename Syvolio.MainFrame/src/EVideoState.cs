/*
 * Video processing states: transcoding codes run from 0 to 3 and review codes start at 11, leaving
 * a gap between the two groups.
 */
namespace Syvolio
{
    public enum EVideoState
    {
        EVideoTurnCodeNo = 0,               // 视频未转码  
        EVideoTurnCodeIng = 1,              // 视频正在转码
        EVideoTurnCodeDone = 2,             // 视频转码完成
        EVideoTurnCodeFailed = 3,           // 视频转码失败
        EVideoExamineIng = 11,              // 视频正在送审
        EVideoExamineFailed = 12,           // 视频送审失败
    }
}
