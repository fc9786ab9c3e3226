// Part of the stand-in for the maker's UI library (see StyleDictionary.xaml).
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
