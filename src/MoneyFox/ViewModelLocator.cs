/*
 * Every getter builds a fresh view model on each read, so two bindings never share one, and state
 * such as a chosen category lives only in the instance that was read. DataStore must be set first;
 * the App constructor does this before it builds the shell. AboutViewModel needs no store.
 */
using MoneyFox.Application.Data;
using MoneyFox.ViewModels.About;
using MoneyFox.ViewModels.Categories;
using MoneyFox.ViewModels.Dashboard;
using MoneyFox.ViewModels.Payments;
using MoneyFox.ViewModels.Statistic;

namespace MoneyFox
{
    /// <summary>
    ///     Hands each page a new view model over the app's data store.
    /// </summary>
    public static class ViewModelLocator
    {
        public static DataStore DataStore { get; set; }

        public static AboutViewModel AboutViewModel => new AboutViewModel();

        public static AddCategoryViewModel AddCategoryViewModel => new AddCategoryViewModel(DataStore);

        public static AddPaymentViewModel AddPaymentViewModel => new AddPaymentViewModel(DataStore);

        public static DashboardViewModel DashboardViewModel => new DashboardViewModel(DataStore);

        public static SelectCategoryViewModel SelectCategoryViewModel => new SelectCategoryViewModel(DataStore);

        public static StatisticSelectorViewModel StatisticSelectorViewModel => new StatisticSelectorViewModel(DataStore);
    }
}
