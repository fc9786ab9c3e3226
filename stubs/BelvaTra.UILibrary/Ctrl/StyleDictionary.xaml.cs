using System.Windows;

namespace BelvaTra.UILibrary.Ctrl
{
    public partial class StyleDictionary : ResourceDictionary
    {
        public StyleDictionary()
        {
            InitializeComponent();
        }
    }
}
