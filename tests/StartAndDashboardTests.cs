/*
 * Checks the dashboard built from a seeded data file, both through its rendered lines and by
 * walking the page's Xamarin.Forms element tree. It also calls the DataStore balance and
 * monthly-total queries directly. TwoAccounts gives Cash 100, an income of 40 on the first of the
 * month and an expense of 15 today. It gives Bank 250 and an expense of 99 in the next month.
 */
using System;
using System.IO;
using System.Linq;
using MoneyFox.Application.Data;
using MoneyFox.ViewModels.Dashboard;
using MoneyFox.Views.About;
using MoneyFox.Views.Dashboard;
using Xamarin.Forms;
using Xunit;
using static Tests.AppDriver;

namespace Tests
{
    public class StartAndDashboardTests
    {
        private static readonly DateTime Today = DateTime.Today;
        private static readonly DateTime FirstOfMonth = new DateTime(Today.Year, Today.Month, 1);

        private static readonly string[] TwoAccounts =
        {
            "INSERT INTO accounts (Name, OpeningBalance) VALUES ('Cash', 100), ('Bank', 250)",
            "INSERT INTO categories (Name) VALUES ('Food')",
            "INSERT INTO payments (AccountId, CategoryId, Date, Amount, Type, Note) VALUES " +
            $"(1, NULL, '{Day(FirstOfMonth)}', 40, 1, 'pay'), (1, 1, '{Day(Today)}', 15, 0, 'lunch'), (2, NULL, '{Day(FirstOfMonth.AddMonths(1))}', 99, 0, 'later')"
        };

        [Fact]
        public void Start_ShowsDashboardWithThemeAndTabs_AndNoAccountsMessage()
        {
            var app = new AppDriver();

            var dashboard = Assert.IsType<DashboardPage>(app.Host.TopPage);
            // The page content is a ScrollView around a Grid, and the first Label in that Grid
            // must use the application's TextHeadline style resource.
            Label welcome = ((Grid)((ScrollView)dashboard.Content).Content).Children.OfType<Label>().First();
            Assert.Same(Xamarin.Forms.Application.Current.Resources["TextHeadline"], welcome.Style);
            Assert.Contains("label No accounts", app.Lines);
            // The tab bar comes last, and the selected tab is marked with a trailing asterisk.
            Assert.Equal(new[] { "tab Dashboard *", "tab Statistics", "tab About" }, app.Lines.TakeLast(3));

            app.Tap("tab About");
            Assert.IsType<AboutPage>(app.Host.TopPage);
        }

        [Fact]
        public void Dashboard_ShowsFiguresComputedFromDataFile()
        {
            var app = new AppDriver(TwoAccounts);

            string[] expected =
            {
                "link " + Money(375), "link End of month:", "link " + Money(375),
                "link Bank", "link " + Money(250), "link End of month:", "link " + Money(250),
                "link Cash", "link " + Money(125), "link End of month:", "link " + Money(125),
                "button Go to accounts", "label Income and expenses", "label + " + Money(40), "label - " + Money(15)
            };
            Assert.Equal(expected, app.Lines.Skip(3).Take(expected.Length));

            // Row 5 of the dashboard grid holds the budget section. Giving its bindable layout one
            // entry and reading the first label created checks the item template.
            var budgetStack = (StackLayout)((Grid)((ScrollView)((ContentPage)app.Host.TopPage).Content).Content).Children.Single(c => Grid.GetRow(c) == 5);
            var budgetEntries = (StackLayout)((ContentView)budgetStack.Children[1]).Content;
            BindableLayout.SetItemsSource(budgetEntries, new[] { new DashboardBudgetEntryViewModel { BudgetName = "Food", Progress = 0.5 } });
            Assert.Equal("Food", ((Label)((StackLayout)budgetEntries.Children.Single()).Children[0]).Text);
        }

        [Fact]
        public void Dashboard_OpensAccountsAndAnAccountsPaymentsNewestFirst()
        {
            var app = new AppDriver(TwoAccounts);

            app.Tap("button Go to accounts");
            Assert.Equal(new[] { "label Accounts", "link Bank", "link " + Money(250), "link Cash", "link " + Money(125) }, app.Lines.Take(5));
            app.Tap("link Cash");
            // Payments are listed newest first, so today's expense comes before the income from
            // the first of the month. The income has no category, so its category label is empty.
            Assert.Equal(new[]
                         {
                             "label Cash",
                             $"label {Day(Today)}", "label Expense", "label " + Money(15), "label Food", "label lunch",
                             $"label {Day(FirstOfMonth)}", "label Income", "label " + Money(40), "label ", "label pay"
                         },
                         app.Lines.Take(11));

            // Two backs return through the accounts page to the dashboard, whose total link opens
            // Accounts as well.
            app.Do("back");
            app.Do("back");
            app.Tap("link " + Money(375));
            Assert.Equal("label Accounts", app.Lines[0]);
            app.Do("back");
            app.Tap("link Bank");
            // Bank's only payment appears in its list even though it is left out of its balance.
            Assert.Equal(new[] { "label Bank", $"label {Day(FirstOfMonth.AddMonths(1))}" }, app.Lines.Take(2));
        }

        [Fact]
        public void Balance_CountsPaymentsUpToTheDay_AndMonthTotalsOnlyThatMonth()
        {
            var store = new DataStore(Path.GetTempFileName());
            var account = new Account { Id = 1, OpeningBalance = 100 };
            foreach((string day, decimal amount, PaymentType type) in new[]
                    {
                        ("2026-02-28", 7m, PaymentType.Expense), ("2026-03-10", 40m, PaymentType.Income),
                        ("2026-03-15", 15m, PaymentType.Expense), ("2026-03-31", 10m, PaymentType.Expense),
                        ("2026-04-01", 99m, PaymentType.Expense)
                    })
                store.Add(new Payment { AccountId = 1, Date = DateTime.Parse(day), Amount = amount, Type = type });

            // The balance is 100 - 7 + 40 - 15 = 118, since payments on the given day count and
            // later ones do not.
            Assert.Equal(118m, store.GetBalance(account, new DateTime(2026, 3, 15)));
            // One day earlier the expense of 15 is not yet counted: 100 - 7 + 40 = 133.
            Assert.Equal(133m, store.GetBalance(account, new DateTime(2026, 3, 14)));
            // At month end the expense of 10 joins: 118 - 10 = 108, and the next month's 99 stays
            // out.
            Assert.Equal(108m, store.GetBalance(account, new DateTime(2026, 3, 31)));
            // Only the given day's month counts: 15 + 10 = 25, without the earlier 7 or the later
            // 99.
            Assert.Equal(25m, store.GetMonthlyTotal(PaymentType.Expense, new DateTime(2026, 3, 15)));
            // Any day selects its whole month, so passing the first of the month still returns the
            // income of 40.
            Assert.Equal(40m, store.GetMonthlyTotal(PaymentType.Income, new DateTime(2026, 3, 1)));
        }
    }
}
