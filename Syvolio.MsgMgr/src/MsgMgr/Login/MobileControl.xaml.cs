/*
 * Combines a country-code list and a number box and exposes both as text for the login form.
 */
using Syvolio.MsgMgr.Login.Account;
using System.Globalization;
using System.Windows.Controls;

namespace Syvolio.MsgMgr.Login
{
    /// <summary>
    /// 手机号输入：区号选择（"+code# #Name" 列表）加号码
    /// </summary>
    public partial class MobileControl : UserControl
    {
        public MobileControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 选中的区号，例如 "+86"；未选中时为 ""
        /// </summary>
        public string sCodeText
        {
            get
            {
                // The selected list item is passed through AccountLeftConvert with the invariant
                // culture, and the result is cast to string.
                return this.cbCode.SelectedItem == null ? ""
                    : (string)AccountLeftConvert.Instance.Convert(this.cbCode.SelectedItem, typeof(string), null, CultureInfo.InvariantCulture);
            }
        }

        public string sMobileText
        {
            // Returned as typed, without trimming or checks.
            get { return this.tbMobile.Text; }
        }
    }
}
