namespace Syvolio
{
    public enum MNLBoardcastType
    {
        /// <summary>
        /// The declaration order is not the numeric order. 4 comes after 3 here, so compare numeric
        /// values rather than relying on the position of a member.
        /// </summary>
        MNLNodeBegin = 1,     //起始时间
        MNLDadaChange = 2,   //达达变化
        MNLEnd = 3,           //结束时间
        MNLNodeAchieve = 4  //达达归0
    }
}
