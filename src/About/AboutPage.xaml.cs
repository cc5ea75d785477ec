/*
 * Builds the page's XAML-defined controls, then binds them to the view model supplied by
 * ViewModelLocator.
 */
using Xamarin.Forms;

namespace MoneyFox.Views.About
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();

            BindingContext = ViewModelLocator.AboutViewModel;
        }
    }
}
