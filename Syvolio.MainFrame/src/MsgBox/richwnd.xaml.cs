/*
 * Modal confirmation dialog. ShowWndNormal copies option values onto its controls, blocks in
 * ShowDialog, and returns the bRet flag that the OK and close handlers set just before closing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Syvolio.MsgMgr;
using Syvolio.MsgBox.Option;

namespace Syvolio.MsgBox
{
    /// <summary>
    /// RichWnd.xaml 的交互逻辑
    /// </summary>
    public partial class RichWnd : Window
    {
        private bool bRet { get; set; } = false;

        /// <summary>
        /// ctor
        /// </summary>
        public RichWnd()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// 展示窗口
        /// </summary>
        public bool ShowWndNormal(RichMessageBoxOption opt)
        {
            try
            {
                if(opt == null)
                {
                    return false;
                }
                //设置弹窗的父窗口
                this.Owner = Application.Current.MainWindow;

                this.BtnCancel.Visibility = opt.CancelVisible ? Visibility.Visible : Visibility.Collapsed;

                this.MsgBlock.RichText = opt.MsgText;
                this.BtnOk.Content = opt.OkContent;
                this.BtnCancel.Content = opt.CancelContent;

                // A WPF window cannot be shown again after it closes, so each instance serves one
                // call; a second call throws inside the try and returns false.
                this.ShowDialog();
                return this.bRet;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// 拖动
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, hence the state check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    base.DragMove();
                }
            }
            catch (Exception) { }
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.bRet = true;
                this.Close();
            }
            catch (Exception) { }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closing by any other route also leaves bRet false, its initial value.
                this.bRet = false;
                this.Close();
            }
            catch (Exception) { }
        }

    }
   
}
