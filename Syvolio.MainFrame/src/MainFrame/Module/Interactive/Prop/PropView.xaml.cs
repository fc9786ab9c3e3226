/*
 * Code-behind for the gift list, bound to the shared InteractiveVM, that keeps the list on its
 * newest entry until the user scrolls away. The view model calls ScrollToEnd through a delegate,
 * and the mouse-wheel handler flips m_bAutoScroll to pause or resume that behaviour.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using BelvaTra.Log;

namespace Syvolio.MainFrame.Module.Interactive.Prop
{
    /// <summary>
    /// PropView.xaml 的交互逻辑
    /// </summary>
    public partial class PropView : UserControl
    {
        private InteractiveVM m_vm = null;
        private ScrollViewer m_scrollViewer = null;
        private bool m_bAutoScroll = true;
        public PropView()
        {
            InitializeComponent();
            DataContext = m_vm = InteractiveVM.Instance;
            // Hands the view model a callback so it can request scrolling without holding a
            // reference to this control.
            m_vm.ActPropScrollToEnd = () => { ScrollToEnd(); };
        }

        public void ScrollToEnd()
        {
            try
            {
                if (giftList != null)
                {
                   
                    // With four or fewer items nothing is selected or scrolled.
                    if (giftList.Items.Count > 4)
                    {

                        if (m_bAutoScroll)
                        {
                            giftList.SelectedIndex = giftList.Items.Count - 1;
                            giftList.ScrollIntoView(giftList.Items[giftList.SelectedIndex]);
                        }
                    }


                }
            }
            catch (Exception ex)
            {

            }
        }

        private void OnListBoxPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                if (m_scrollViewer == null)
                {
                    // Finds the list's ScrollViewer once, expecting the template root to be a
                    // Border holding it; if it is not found, later uses throw and the catch
                    // swallows them.
                    Border border = VisualTreeHelper.GetChild(giftList, 0) as Border;
                    if (border != null)
                        m_scrollViewer = VisualTreeHelper.GetChild(border, 0) as ScrollViewer;
                }
                // Wheeling up in a list that can scroll stops automatic scrolling.
                if (e.Delta > 0)
                {
                    if (m_scrollViewer.ScrollableHeight > 0)
                    {
                        m_bAutoScroll = false;
                    }
                }
                else if (e.Delta < 0)
                {
                    // The preview event runs before the list scrolls, so this sees the offset
                    // before the step: wheeling down while already at the bottom resumes automatic
                    // scrolling.
                    if (m_scrollViewer.VerticalOffset >= m_scrollViewer.ScrollableHeight)
                    {
                        m_bAutoScroll = true;
                    }
                }
            }
            catch
            {

            }
        }
    }
}
