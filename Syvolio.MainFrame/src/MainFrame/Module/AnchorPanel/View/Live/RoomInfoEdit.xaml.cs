/*
 * Lets the anchor rename the room, with MyLiveInfo.Instance as the DataContext and bEditMode
 * marking the editing state. The edit image turns editing on and fills EditBox with the current
 * title. Enter or the confirm image sends a non-empty title to the server, then rereads the room
 * info and passes it to PanelLayoutVM.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using Syvolio.MsgMgr.Info;

namespace Syvolio.MainFrame.Module.AnchorPanel.View.Live
{
    /// <summary>
    /// RoomInfoEdit.xaml 的交互逻辑
    /// </summary>
    public partial class RoomInfoEdit : UserControl
    {
        public RoomInfoEdit()
        {
            InitializeComponent();
            this.DataContext = MyLiveInfo.Instance;
        }


        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The reset is queued on the dispatcher, so it runs after the current input event; it
            // then blocks the UI thread for 100 ms before clearing bEditMode.
            Dispatcher?.BeginInvoke(new Action(() =>
            {
                System.Threading.Thread.Sleep(100);
                MyLiveInfo.Instance.bEditMode = false;
            }));




        }

        private void TextBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void EditImage_Click(object sender, RoutedEventArgs e)
        {
            //设置文本框获取焦点
            MyLiveInfo.Instance.bEditMode = true;

            EditBox.setEditText(MyLiveInfo.Instance.sRoomTitle);

            EditBox.BoxGetFocus();
        }

        /// <summary>
        /// async void, so callers do not wait. Room type, language and businessType are resent
        /// unchanged with the new title, and the refresh runs after the call whatever string it
        /// returned.
        /// </summary>
        private async void updateRoomTitle(string title)
        {
            string ret = await StreamFunc.updateLivingInfo(title, MyLiveInfo.Instance.roomType, MyLiveInfo.Instance.iLivingLcid, MyLiveInfo.Instance.businessType);

            refreshRoomTitle();
        }

        private async void refreshRoomTitle()
        {
            StreamFunc.ServerRsp ret = await StreamFunc.GetLiveRoomInfo();

            // A description or a missing room is treated as an error; an empty sDesc with a null
            // rsp shows an error box with no text.
            if (ret.sDesc != "" || ret.rsp is null)
            {
                Syvolio.MsgBox.Impl.ShowAsync(new Syvolio.MsgBox.Option.MessageBoxOption()
                {
                    MsgText = ret.sDesc,
                    IconVisible = true,
                    IconType = Syvolio.MsgBox.Option.BoxIconType.ERROR,
                });
            }
            else
            {
                // as gives null when rsp is not a LiveRoomView.
                PanelLayoutVM.Instance.UpdateRoomInfo(ret.rsp as LiveRoomView);
            }

        }

        private void roomTitle_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    string str = EditBox.GetString();
                    // On Enter, empty input keeps edit mode on and sends nothing.
                    if (str != "")
                    {
                        updateRoomTitle(str);
                        EditBox.removeBoxFocus();
                        MyLiveInfo.Instance.bEditMode = false;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unlike Enter, the confirm image leaves edit mode even when the text is empty, though it
        /// sends nothing then.
        /// </summary>
        private void EditImage1_Click(object sender, RoutedEventArgs e)
        {
            string str = EditBox.GetString();
            if (str != "")
            {
                updateRoomTitle(str);
            }
            EditBox.removeBoxFocus();
            MyLiveInfo.Instance.bEditMode = false;
        }
    }
}
