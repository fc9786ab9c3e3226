/*
 * Implements the modal message box window that Impl opens: each Show method copies an option's
 * text, captions and icon into the XAML controls, blocks in ShowDialog and then turns the closing
 * state into a result. BtnOk_Click sets bRet to true and CloseBtn_Click sets it to false before
 * closing, while the timer path also sets bIsTimeOut. For timeout boxes a System.Timers.Timer
 * ticks once a second on a pool thread, counts iTimeOut down and updates the button caption
 * through DispatcherHelper.InvokeOnUI until it closes the window. The icon bitmaps live in a
 * static dictionary shared by all instances.
 */
using BelvaTra.Dispatcher;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgBox.Option;
using Syvolio.MsgBox.Ui;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Interop;


namespace Syvolio.MsgBox
{
    /// <summary>
    /// NormalWnd.xaml 的交互逻辑
    /// </summary>
    public partial class NormalWnd : Window
    {
        /// <summary>
        /// Read after ShowDialog returns; only the OK button sets it to true.
        /// </summary>
        private bool bRet { get; set; } = false;
        /// <summary>
        /// Filled by LoadTipImage on the first construction and reused by every later window.
        /// </summary>
        private static readonly Dictionary<BoxIconType, BitmapImage> TipImage = new Dictionary<BoxIconType, BitmapImage>();
        /// <summary>
        /// Lets ShowWndMsgTimeOut tell an expired countdown (-1) apart from a normal close.
        /// </summary>
        private bool bIsTimeOut { get; set; } = false;
        //显示超时后的自动消息框
        private readonly System.Timers.Timer timeOut = new System.Timers.Timer();
		/// <summary>
		/// Remaining countdown in milliseconds, lowered by 1000 on each tick.
		/// </summary>
		private int iTimeOut = 0;
        public NormalWnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            // Hooked once per window; the timer only runs after ShowWndMsgTimeOut starts it.
            timeOut.Elapsed += Timer_Elapsed;
            LoadTipImage();
        }

        /// <summary>
        /// Writes the remaining whole seconds onto the cancel button when it is visible, otherwise
        /// onto OK, so 4500 ms shows the caption followed by "(4s)"; a negative count restores the
        /// plain caption.
        /// </summary>
        private void showDownTime()
        {
            if (iTimeOut >= 0)
            {
                // Elapsed runs on a pool thread, so control updates go through the UI dispatcher.
                DispatcherHelper.InvokeOnUI(
                    () =>
                    {
                        int iTime = iTimeOut / 1000;
                        if (BtnCancel.Visibility == Visibility.Visible)
                        {
                            BtnCancel.Content = string.Format("{0} ({1}s)", Tools.getLanguange("MsgBox_Cancel", "Cancel"), iTime);
                        }
                        else
                        {
                            BtnOk.Content = string.Format("{0} ({1}s)", Tools.getLanguange("MsgBox_Ok", "Ok"), iTime);
                        }
                    }
                );
            }
            else
            {
                DispatcherHelper.InvokeOnUI(
                    () =>
                    {
                        if (BtnCancel.Visibility == Visibility.Visible)
                        {
                            BtnCancel.Content = Tools.getLanguange("MsgBox_Cancel", "Cancel");
                        }
                        else
                        {
                            BtnOk.Content = Tools.getLanguange("MsgBox_Ok", "Ok");
                        }
                    }
                );
            }
        }

        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
			// With iTimeOut 3000 the ticks leave 2000 and 1000, showing 2s and 1s, then 0, which
			// closes the window about three seconds after the start.
			iTimeOut -= 1000;
			if (iTimeOut > 0)
			{
                showDownTime();
            }
            else
			{
                DispatcherHelper.InvokeOnUI(
                    () =>
                    {
                        // Stopped on the UI thread before Close so the countdown does not keep
                        // firing for a closed window.
                        timeOut.Stop();
                        this.bRet = false;
                        this.bIsTimeOut = true;
                        this.Close();
                    }
                    );
            }
        }

        /// <summary>
        /// Returns -1 when the countdown closed the window, 1 for OK and 0 for any other close, a
        /// null option or an exception.
        /// </summary>
        public int ShowWndMsgTimeOut(MessageBoxTimeOutOption cmd)
        {
            try
            {
                if (cmd == null)
                {
                    return 0;
                }

                // Without HasOwner the window gets no owner, unlike ShowWndNormal, which falls
                // back to the main window.
                if (cmd.HasOwner)
				{
                    Owner = cmd.pWnd ?? Application.Current.MainWindow;
                }
				
				//设置了超时时间时启动倒计时
				if (cmd.iTimeOut > 0)
				{
					timeOut.Stop();
		            timeOut.Interval = 1000;
					//记录设置的超时时间
					iTimeOut = cmd.iTimeOut;
					//超时显示倒计时
					showDownTime();
					timeOut.Start();
				}

				BtnCancel.Visibility = cmd.CancelVisible ? Visibility.Visible : Visibility.Hidden;
				MsgBlock.Text = cmd.MsgText;
				BtnOk.Content = cmd.OkContent;
				BtnCancel.Content = cmd.CancelContent;
                //超时显示倒计时
                if (cmd.iTimeOut > 0)
                {
                    // The content assignments above replace the countdown caption written earlier,
                    // so it is written again here.
                    showDownTime();
                }
				TitleLabel.Content = cmd.TitleText;
				TipIcon.Visibility = cmd.IconVisible ? Visibility.Visible : Visibility.Hidden;

				//消息框中文本的行距
				if (cmd.TextLineHeight > 0)
				{
				    MsgBlock.LineHeight = cmd.TextLineHeight;
				}

                // An icon type missing from TipImage leaves the icon source unchanged.
                if (TipImage != null && TipImage.ContainsKey(cmd.IconType))
                {
                    TipIcon.Source = TipImage[cmd.IconType];
                }

                ShowDialog();

				if (bIsTimeOut)
				{
				    return -1;
				}
			    else
			    {
				    return bRet ? 1 : 0;
			    }
            }
            catch (Exception ex)
            {
            }
            return 0;
		}

        public bool ShowWndNormal(MessageBoxOption cmd)
        {
            try
            {
                if (cmd == null)
                {
                    return false;
                }

                if (cmd.HasOwner)
                {
                    Owner = cmd.pWnd ?? Application.Current.MainWindow;
                }
                else
                {
                    Owner = Application.Current.MainWindow;
                }
				BtnCancel.Visibility = cmd.CancelVisible ? Visibility.Visible : Visibility.Hidden;
				MsgBlock.Text = cmd.MsgText;
				BtnOk.Content = cmd.OkContent;
				BtnCancel.Content = cmd.CancelContent;
				TitleLabel.Content = cmd.TitleText;
				TipIcon.Visibility = cmd.IconVisible ? Visibility.Visible : Visibility.Hidden;

				// The UI locale id "1025" gets left-aligned text; every other locale is centred.
				if (DataCenter.Instance.sUILcid == "1025")
				{
				    MsgBlock.TextAlignment = TextAlignment.Left;
				}
				else
				{
				    MsgBlock.TextAlignment = TextAlignment.Center;
				}

				//消息框中文本的行距
				if (cmd.TextLineHeight > 0)
				{
				    MsgBlock.LineHeight = cmd.TextLineHeight;
				}

                if (TipImage != null && TipImage.ContainsKey(cmd.IconType))
                {
                    TipIcon.Source = TipImage[cmd.IconType];
                }

                ShowDialog();
                return this.bRet;
            }
            catch (Exception ex)
            {
            }
            return false;

        }

        /// <summary>
        /// Shows only the OK button and NoMoreCkeckBox, reads nothing from the option but MsgText,
        /// and returns the check box state rather than which button was pressed.
        /// </summary>
        public bool ShowWndWithOnce(MessageBoxOnceOption opt)
        {

            try
            {
                if (opt == null)
                {
                    return false;
                }
                Owner = Application.Current.MainWindow;
                BtnCancel.Visibility = Visibility.Collapsed;
                NoMoreCkeckBox.Visibility = Visibility.Visible;
                MsgBlock.Text = opt.MsgText;
                ShowDialog();
                if (NoMoreCkeckBox.IsChecked != null 
                    && NoMoreCkeckBox.IsChecked == true)
                    {
                        return true;
                    }
            }
            catch (Exception ex)
            {
            }
            return false;

        }
        /// <summary>
        /// Returns bit flags: 1 when OK set bRet, 2 when NoMoreCkeckBoxEx is ticked; closing with
        /// the close button and the box ticked gives 2, OK alone gives 1.
        /// </summary>
        public int ShowWndWithOnceEx(MessageBoxOnceExOption opt)
		{
			try
			{
				if (opt == null)
				{
                    return 0;
                }
                Owner = Application.Current.MainWindow;
                NoMoreExStackPanel.Visibility = Visibility.Visible;
                NoMoreCkeckBox.Visibility = Visibility.Collapsed;
                BtnCancel.Visibility = Visibility.Visible;
                MsgBlock.Text = opt.MsgText;
                MsgBlock.Height = 35;
                ShowDialog();
                if (NoMoreCkeckBoxEx.IsChecked != null
                    && NoMoreCkeckBoxEx.IsChecked == true)
                {
                    return  (bRet ? 1 : 0) | 2;
                }
            }
			catch (Exception ex)
			{
			}
            if (bRet)
            {
                return 1;
            }
            return 0;

        }

        /// <summary>
        /// Runs in every constructor but adds the three pack-URI resources only while the shared
        /// dictionary is empty, so Add never meets a duplicate key.
        /// </summary>
        private void LoadTipImage()
        {
            try
            {
                if (TipImage != null && TipImage.Count == 0)
                {
                    TipImage.Add(BoxIconType.Warning, new BitmapImage(new Uri("pack://application:,,,/Syvolio.MainFrame;Component/Module/MsgBox/Resource/warning_red.png")));
                    TipImage.Add(BoxIconType.Notice, new BitmapImage(new Uri("pack://application:,,,/Syvolio.MainFrame;Component/Module/MsgBox/Resource/warning_blue.png")));
                    TipImage.Add(BoxIconType.Success, new BitmapImage(new Uri("pack://application:,,,/Syvolio.MainFrame;Component/Module/MsgBox/Resource/warning_green.png")));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Lets the user drag the window by any area that does not handle the click itself;
        /// DragMove needs the left button still pressed, hence the check.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bRet = true;
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bRet = false;
                this.Close();

            }
            catch (Exception ex)
            {
            }
        }
    }
}
