/*
 * Xamarin.Forms resource dictionary whose contents come from its paired XAML.
 */
using Xamarin.Forms;

namespace MoneyFox.Styles
{
    public partial class DefaultTheme : ResourceDictionary
    {
        public DefaultTheme()
        {
            // Fills this dictionary with the XAML-defined resources.
            InitializeComponent();
        }
    }
}
