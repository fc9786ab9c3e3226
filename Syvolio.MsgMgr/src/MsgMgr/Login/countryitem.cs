/*
 * A plain name-and-code pair; both strings start empty rather than null.
 */
namespace Syvolio.MsgMgr.Login
{
    public class CountryItem
    {
        public string name { get; set; } = "";
        public string code { get; set; } = "";
    }
}
