/*
 * Dashboard page that binds to the dashboard view model from the locator and reloads it whenever
 * it appears. It also builds a budget-entry item template in code: a name label above a thin
 * progress bar, coloured with a theme resource looked up on the page first and then on the
 * application.
 */
using MoneyFox.ViewModels.Dashboard;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace MoneyFox.Views.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : ContentPage
    {
        private CollectionView AccountCollectionView;

        public DashboardPage()
        {
            InitializeComponent();
            BindingContext = ViewModelLocator.DashboardViewModel;
        }

        /// <summary>
        /// Reloads the figures each time the dashboard comes on top again.
        /// </summary>
        protected override void OnAppearing() => ((DashboardViewModel)BindingContext).Load();

        private void OpenSettingsClick(object sender, System.EventArgs e) { }

        private DataTemplate CreateBudgetEntryTemplate() =>
            new DataTemplate(() =>
            {
                var budgetLayout = new StackLayout
                {
                    Margin = new Thickness(0, 0, 0, 6)
                };

                var budgetNameLabel = new Label();
                budgetNameLabel.SetBinding(Label.TextProperty, nameof(DashboardBudgetEntryViewModel.BudgetName));
                budgetLayout.Children.Add(budgetNameLabel);

                var budgetProgressBar = new ProgressBar
                {
                    BackgroundColor = Color.FromRgb(247, 247, 247),
                    HeightRequest = 4
                };
                budgetProgressBar.SetBinding(ProgressBar.ProgressProperty, nameof(DashboardBudgetEntryViewModel.Progress));
                budgetProgressBar.ProgressColor = (Color)FindResource("ThemePrimary");
                budgetLayout.Children.Add(budgetProgressBar);

                return budgetLayout;
            });

        private object FindResource(string key)
        {
            // A key on the page hides a key of the same name on the application. With no page
            // match, the application dictionary's indexer is used, so a key missing from both
            // fails there instead of returning null.
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }

            return Xamarin.Forms.Application.Current.Resources[key];
        }
    }
}
