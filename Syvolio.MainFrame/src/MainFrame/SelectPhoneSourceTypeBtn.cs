/*
 * A radio button that adds bindable properties for its template: an icon image, two text-and-brush
 * pairs, a corner radius, a System.Drawing brush and an icon string. Each CLR property only
 * forwards to GetValue and SetValue. The static constructor points the control at a default style
 * keyed to its own type, which supplies the visual tree that uses these values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Syvolio.MainFrame
{
  public class SelectPhoneSourceTypeBtn : System.Windows.Controls.RadioButton
  {
    public System.Windows.Media.ImageSource Icon
    {
      get { return (System.Windows.Media.ImageSource)GetValue(IconProperty); }
      set { SetValue(IconProperty, value); }
    }
    /// <summary>
    /// The name given to Register must equal the CLR property name. Bindings and styles set the
    /// value through the property system and skip the wrapper, so logic added to a setter would not
    /// run for them.
    /// </summary>
    public static readonly DependencyProperty IconProperty =
      DependencyProperty.Register("Icon", typeof(System.Windows.Media.ImageSource), typeof(SelectPhoneSourceTypeBtn));

    public System.Windows.Media.Brush TypeTextForeground
    {
      get { return (System.Windows.Media.Brush)GetValue(TypeTextForegroundProperty); }
      set { SetValue(TypeTextForegroundProperty, value); }
    }
    public static readonly DependencyProperty TypeTextForegroundProperty =
      DependencyProperty.Register("TypeTextForeground", typeof(System.Windows.Media.Brush), typeof(SelectPhoneSourceTypeBtn));

    public string sTypeContext
    {
      get { return (string)GetValue(sTypeContextProperty); }
      set { SetValue(sTypeContextProperty, value); }
    }
    public static readonly DependencyProperty sTypeContextProperty =
      DependencyProperty.Register("sTypeContext", typeof(string), typeof(SelectPhoneSourceTypeBtn));

    public System.Windows.Media.Brush NoticeForeground
    {
      get { return (System.Windows.Media.Brush)GetValue(NoticeForegroundProperty); }
      set { SetValue(NoticeForegroundProperty, value); }
    }
    public static readonly DependencyProperty NoticeForegroundProperty =
      DependencyProperty.Register("NoticeForeground", typeof(System.Windows.Media.Brush), typeof(SelectPhoneSourceTypeBtn));

    public string sNoticeContext
    {
      get { return (string)GetValue(sNoticeContextProperty); }
      set { SetValue(sNoticeContextProperty, value); }
    }
    public static readonly DependencyProperty sNoticeContextProperty =
      DependencyProperty.Register("sNoticeContext", typeof(string), typeof(SelectPhoneSourceTypeBtn));

    public System.Drawing.SolidBrush selectColor
    {
      get { return (System.Drawing.SolidBrush)GetValue(selectColorProperty); }
      set { SetValue(selectColorProperty, value); }
    }
    /// <summary>
    /// Typed as a System.Drawing brush, unlike the two System.Windows.Media foreground brushes, so
    /// only a System.Drawing.SolidBrush can be assigned.
    /// </summary>
    public static readonly DependencyProperty selectColorProperty =
      DependencyProperty.Register("selectColor", typeof(System.Drawing.SolidBrush), typeof(SelectPhoneSourceTypeBtn));

    public System.Windows.CornerRadius Radius
    {
      get { return (System.Windows.CornerRadius)GetValue(RadiusProperty); }
      set { SetValue(RadiusProperty, value); }
    }
    /// <summary>
    /// Registered without metadata, so an unset Radius reads as a CornerRadius of 0 on every
    /// corner; the other properties, all reference types, read as null.
    /// </summary>
    public static readonly DependencyProperty RadiusProperty =
      DependencyProperty.Register("Radius", typeof(System.Windows.CornerRadius), typeof(SelectPhoneSourceTypeBtn));
    public string ico
    {
      get { return (string)GetValue(icoProperty); }
      set { SetValue(icoProperty, value); }
    }

    public static readonly DependencyProperty icoProperty =
      DependencyProperty.Register("ico", typeof(string), typeof(SelectPhoneSourceTypeBtn));

    static SelectPhoneSourceTypeBtn()
    {
      // Without this override the control would use the RadioButton style; with it, WPF looks up a
      // style keyed to this type, normally in the theme dictionary.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(SelectPhoneSourceTypeBtn), new FrameworkPropertyMetadata(typeof(SelectPhoneSourceTypeBtn)));
    }
  }
}
