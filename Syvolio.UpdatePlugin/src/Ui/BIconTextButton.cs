/*
 * Makes this button look up a default style keyed by its own type rather than by its base class.
 */
using System.Windows;
using System.Windows.Controls;

namespace Syvolio.UpdatePlugin.Ui
{
    public class BIconTextButton : IconTextButtonBase
    {
        static BIconTextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BIconTextButton), new FrameworkPropertyMetadata(typeof(BIconTextButton)));
        }
    }
}
