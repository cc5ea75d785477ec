/*
 * Computes the dashboard's figures: each account's balance today and at the end of the month,
 * their totals, and this month's incomes and expenses across all accounts. Load must run before
 * the figures mean anything; until then Accounts is null and the amounts are zero. The commands
 * open the account list over this same view model, an account's payment list, or the add payment
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MoneyFox.Application.Data;
using MoneyFox.ViewModels.Accounts;
using MoneyFox.ViewModels.Payments;
using MoneyFox.Views.Accounts;
using MoneyFox.Views.Payments;
using Xamarin.Forms;

namespace MoneyFox.ViewModels.Dashboard
{
    public class DashboardViewModel : ViewModelBase
    {
        private readonly DataStore dataStore;

        public DashboardViewModel(DataStore dataStore)
        {
            this.dataStore = dataStore;
            // The list page gets this view model, so it shows the Accounts computed by the last
            // Load.
            GoToAccountsCommand = new Command(async () => await Shell.Current.Navigation.PushAsync(new AccountListPage { BindingContext = this }));
            GoToTransactionListCommand = new Command<AccountViewModel>(async account =>
                await Shell.Current.Navigation.PushAsync(new PaymentListPage { BindingContext = new PaymentListViewModel(dataStore, account) }));
            GoToAddPaymentCommand = new Command(async () => await Shell.Current.Navigation.PushModalAsync(new AddPaymentPage()));
        }

        public decimal Assets { get; private set; }

        public decimal EndOfMonthBalance { get; private set; }

        public decimal MonthlyIncomes { get; private set; }

        public decimal MonthlyExpenses { get; private set; }

        public List<AccountViewModel> Accounts { get; private set; }

        public ICommand GoToAccountsCommand { get; }

        public ICommand GoToTransactionListCommand { get; }

        public ICommand GoToAddPaymentCommand { get; }

        /// <summary>
        ///     Computes every figure for today and its month from the data file.
        /// </summary>
        public void Load()
        {
            DateTime today = DateTime.Today;
            // The last day of this month: take the first of the month, add one month, then
            // subtract one day. For example, a day in a 30-day month gives that month's 30th.
            DateTime endOfMonth = new DateTime(today.Year, today.Month, 1).AddMonths(1).AddDays(-1);
            // The current balance includes payments dated today. The month-end balance also counts
            // later payments dated this month.
            Accounts = dataStore.GetAccounts()
                                .Select(a => new AccountViewModel
                                {
                                    Id = a.Id,
                                    Name = a.Name,
                                    CurrentBalance = dataStore.GetBalance(a, today),
                                    EndOfMonthBalance = dataStore.GetBalance(a, endOfMonth)
                                })
                                .ToList();
            Assets = Accounts.Sum(a => a.CurrentBalance);
            EndOfMonthBalance = Accounts.Sum(a => a.EndOfMonthBalance);
            MonthlyIncomes = dataStore.GetMonthlyTotal(PaymentType.Income, today);
            MonthlyExpenses = dataStore.GetMonthlyTotal(PaymentType.Expense, today);
            // With no name given, every binding rereads all figures at once.
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// The name and progress of one budget row.
    /// </summary>
    public class DashboardBudgetEntryViewModel
    {
        public string BudgetName { get; set; }

        public double Progress { get; set; }
    }
}
