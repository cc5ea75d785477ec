/*
 * Offers the two statistics and opens one on tap. Each statistic holds a function over the store
 * that runs only when its page loads it, so the figures reflect the data and the current month at
 * that moment, not when this list was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MoneyFox.Application.Data;
using MoneyFox.Application.Resources;
using MoneyFox.Views.Statistics;
using Xamarin.Forms;

namespace MoneyFox.ViewModels.Statistic
{
    public class StatisticSelectorViewModel
    {
        public StatisticSelectorViewModel(DataStore dataStore)
        {
            StatisticItems = new List<StatisticViewModel>
            {
                new StatisticViewModel(Strings.CashFlowLabel, Strings.CashFlowDescription, () => GetCashFlow(dataStore)),
                new StatisticViewModel(Strings.CategorySpreadingLabel, Strings.CategorySpreadingDescription, () => GetCategorySpreading(dataStore))
            };
            // The page is bound to the tapped statistic and loads its rows each time it appears.
            GoToStatisticCommand = new Command<StatisticViewModel>(async statistic => await Shell.Current.Navigation.PushAsync(new StatisticPage { BindingContext = statistic }));
        }

        public List<StatisticViewModel> StatisticItems { get; }

        public ICommand GoToStatisticCommand { get; }

        private static List<StatisticEntry> GetCashFlow(DataStore dataStore)
        {
            decimal incomes = dataStore.GetMonthlyTotal(PaymentType.Income, DateTime.Today);
            decimal expenses = dataStore.GetMonthlyTotal(PaymentType.Expense, DateTime.Today);
            // For example, incomes of 1200 and expenses of 800 give a difference of 400, while
            // expenses of 1500 give -300.
            return new List<StatisticEntry>
            {
                new StatisticEntry(Strings.IncomesLabel, incomes),
                new StatisticEntry(Strings.ExpensesLabel, expenses),
                new StatisticEntry(Strings.IncreaseLabel, incomes - expenses)
            };
        }

        /// <summary>
        ///     This month's expenses per category, largest first; payments without category share one row.
        /// </summary>
        private static List<StatisticEntry> GetCategorySpreading(DataStore dataStore)
        {
            Dictionary<int, string> categoryNames = dataStore.GetCategories().ToDictionary(c => c.Id, c => c.Name);
            // Incomes are left out. Grouping by the nullable id puts all uncategorized expenses
            // under the null key. For example, Food 30 plus uncategorized 20 and 30 give the rows
            // No category 50, then Food 30.
            return dataStore.GetPaymentsOfMonth(DateTime.Today)
                            .Where(p => p.Type == PaymentType.Expense)
                            .GroupBy(p => p.CategoryId)
                            .Select(g => new StatisticEntry(g.Key.HasValue ? categoryNames[g.Key.Value] : Strings.NoCategoryLabel, g.Sum(p => p.Amount)))
                            .OrderByDescending(e => e.Amount)
                            .ToList();
        }
    }
}
