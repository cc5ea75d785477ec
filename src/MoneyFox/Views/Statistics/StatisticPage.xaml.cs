/*
 * Rebuilds the bound statistic's rows whenever the page appears. Its binding context must be a
 * StatisticViewModel.
 */
using MoneyFox.ViewModels.Statistic;
using Xamarin.Forms;

namespace MoneyFox.Views.Statistics
{
    public partial class StatisticPage : ContentPage
    {
        public StatisticPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing() => ((StatisticViewModel)BindingContext).Load();
    }
}
