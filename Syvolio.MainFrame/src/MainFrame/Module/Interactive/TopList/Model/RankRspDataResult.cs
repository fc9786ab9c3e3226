/*
 * Rank entries of a reply together with a size value and a more flag.
 */
using System.Collections.Generic;

namespace Syvolio.MainFrame.Module.Interactive.TopList.Model
{
    class RankRspDataResult
    {
        public List<RankItem> ranks { get; set; }
        public long size { get; set; }
        public bool more { get; set; }
    }
}
