/*
 * Data objects for a list of penalty records. Numbers default to 0 and strings to empty, so an
 * unset value is never null; the list has no default and stays null until set.
 */
using System.Collections.Generic;

namespace Syvolio.MainFrame.Taf.JSON
{
  public class TransDownPacketRsp
  {
    public List<TransDownPacketRspContent> transDownPacketRspContent { get; set; }
  }

  public class TransDownPacketRspContent
  {
    public int priority { get; set; } = 0;
    public int penaltyInformationId { get; set; } = 0;
    public int penaltyInformationIdV2 { get; set; } = 0;
    public int penaltiesType { get; set; } = 0;
    public string penaltiesEndTime { get; set; } = "";
    public long penaltiesEndTimeForSecond { get; set; } = 0;
    public string penaltiesReason { get; set; } = "";
    public string penaltiesLevel { get; set; } = "";
  }

}
