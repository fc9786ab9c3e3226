/*
 * Renders a string as a TextBlock in which at most one <a href="..."> anchor becomes a clickable
 * hyperlink and the rest stays plain text. Setting RichText, directly or through its dependency
 * property, clears the inlines and rebuilds them with SetTextBlockText, which splits the string
 * with a single anchored regex. Hyperlinks share static hover handlers that swap between two
 * static brushes, and a click hands the URI to the shell.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Syvolio.MsgBox.Ui
{
    /// <summary>
    /// RichTextBox.xaml 的交互逻辑
    /// 支持单行显示富文本，例如带文本内容里带超链接  内容里链接例如"<a href="www.baidu.com" >我的链接</a>
    /// </summary>
    public partial class RichTextBox : UserControl
    {
        //超链接的颜色
        private static readonly SolidColorBrush LinkForegroud = new SolidColorBrush(Color.FromRgb(0x1b, 0x92, 0xe5));
        //高亮的颜色
        private static readonly SolidColorBrush LinkHoverForegroud = new SolidColorBrush(Color.FromRgb(0xff, 0x88, 0x00));

        /// <summary>
        /// The property-changed callback forwards to the CLR RichText setter, which does not store
        /// its value in this property; the getter reads mainTB.Text back instead.
        /// </summary>
        public static readonly DependencyProperty RichTextProperty = DependencyProperty.Register(
                nameof(RichText),
                typeof(string),
                typeof(RichTextBox),
                new PropertyMetadata(string.Empty, TextPropertyChanged)
            );

        /// <summary>
        /// ctor
        /// </summary>
        public RichTextBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// RichText属性改变处理
        /// </summary>
        private static void TextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            try
            {
                if (sender is RichTextBox richTb)
                {
                    // Null becomes an empty string, which the setter treats as a request to clear
                    // the block.
                    richTb.RichText = args.NewValue == null ? "" : args.NewValue.ToString();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Text
        /// </summary>
        public string RichText {
            // Returns the TextBlock's visible text, so markup such as the href is not returned.
            get => mainTB.Text;
            set
            {
                if(string.IsNullOrEmpty(value))
                {
                    mainTB.Inlines.Clear();
                    return;
                }
                mainTB.Inlines.Clear();
                SetTextBlockText(value, mainTB);
            }
        }

        /// <summary>
        /// 根据字符串 转为TextBlock
        /// </summary>
        private static void SetTextBlockText(string text, TextBlock tb)
        {
            try
            {
                if(string.IsNullOrEmpty(text) || tb?.Inlines == null)
                {
                    return;
                }
                
                MatchCollection matches = Regex.Matches(text, "^([\\s\\S]*?)<a[\\s\\S]*?href=\"([\\s\\S]*?)\"[\\s\\S]*?>([\\s\\S]*?)</a>([\\s\\S]*?)$", RegexOptions.IgnoreCase);
                if (matches.Count == 0)
                {
                    // Assigning Text replaces the inline collection with a single run of the raw
                    // string.
                    tb.Text = text;
                    return;
                }

                foreach (Match match in matches)
                {
                    //normal text
                    string normamltext = match.Groups[1].Value;
                    if (!string.IsNullOrEmpty(normamltext))
                    {
                        Run run = new Run(normamltext);
                        tb.Inlines.Add(run);
                    }

                    //hyperlink text
                    string link = match.Groups[2].Value;
                    string linktext = match.Groups[3].Value;
                    // Relative or malformed hrefs fail this check, and then the link text is not
                    // added at all; only groups 1 and 4 appear.
                    if (!string.IsNullOrEmpty(linktext) && !string.IsNullOrEmpty(link) && Uri.IsWellFormedUriString(link, UriKind.Absolute))
                    {
                        Hyperlink hyperlink = new Hyperlink(new Run(linktext));
                        hyperlink.NavigateUri = new Uri(link);
                        hyperlink.Cursor = Cursors.Hand;
                        hyperlink.Foreground = LinkForegroud;

                        hyperlink.Click += Link_Click;
                        hyperlink.MouseEnter += Link_MouseEnter;
                        hyperlink.MouseLeave += Link_MouseLeave;
                        tb.Inlines.Add(hyperlink);
                    }

                    //normal text last 
                    string normaltextlast = match.Groups[4].Value;
                    if (!string.IsNullOrEmpty(normaltextlast))
                    {
                        Run run = new Run(normaltextlast);
                        tb.Inlines.Add(run);
                    }

                }

            }
            catch (Exception)
            {
                // Any failure leaves the raw string, markup included, as the block's text.
                tb.Text = text;
            }
        }

        //鼠标悬停
        private static void Link_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender is Hyperlink link)
                {
                    link.Foreground = LinkHoverForegroud;
                }
            }
            catch (Exception) { }
        }

        //鼠标离开
        private static void Link_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender is Hyperlink link)
                {
                    link.Foreground = LinkForegroud;
                }
            }
            catch (Exception) { }
        }

        //点击可访问url
        private static void Link_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Hyperlink link)
                {
                    // UseShellExecute lets the OS open the URI in its default handler, and setting
                    // Handled stops the click from routing further.
                    Process.Start(new ProcessStartInfo { FileName = link.NavigateUri.ToString(), UseShellExecute = true });
                }
                e.Handled = true;
            }
            catch (Exception) { }
        }
    }
}
