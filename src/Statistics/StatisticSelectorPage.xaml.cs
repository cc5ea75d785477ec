/*
 * Builds the compiled XAML statistic selector page and binds its markup to the view model that
 * ViewModelLocator supplies.
 */
using MoneyFox.ViewModels.Statistic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoneyFox.Views.Statistics
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatisticSelectorPage
    {
        public StatisticSelectorPage()
        {
            InitializeComponent();
            // XAML bindings on this page resolve against this context once it is set.
            BindingContext = ViewModelLocator.StatisticSelectorViewModel;
        }
    }
}
