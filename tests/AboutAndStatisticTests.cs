/*
 * Drives the About page and two statistic pages through AppDriver and checks the lines each one
 * renders. Both statistic tests share one seeded data file holding a single account with an income
 * of 100 and expenses of 30, 20 and 5, all dated today.
 */
using System;
using System.Linq;
using MoneyFox;
using Xunit;
using static Tests.AppDriver;

namespace Tests
{
    public class AboutAndStatisticTests
    {
        private static readonly string Today = Day(DateTime.Today);

        [Fact]
        public void About_ShowsVersionAndOpensEachLink()
        {
            var app = new AppDriver();
            app.Tap("tab About");

            Assert.Contains("label " + typeof(App).Assembly.GetName().Version, app.Lines);
            foreach(string link in new[] { "button Website", "button E-mail", "button Rate", "link www.crowdin", "link www.github", "link GitHub", "link @" })
                app.Tap(link);
            // Each tap writes an "open" line to the captured output. Seven distinct lines mean
            // every link opened its own target, and the second one, from E-mail, must be a mail
            // link.
            string[] opened = app.Output.ToString().Split('\n').Where(l => l.StartsWith("open ")).ToArray();
            Assert.Equal(7, opened.Distinct().Count());
            Assert.StartsWith("open mailto:", opened[1]);
        }

        private static AppDriver OpenStatistic(string name)
        {
            // Rows with Type 1 count as income and rows with Type 0 as expense. Food is category 2
            // and Fuel is category 1 by insertion order, and the expense of 5 has no category.
            var app = new AppDriver("INSERT INTO accounts (Name, OpeningBalance) VALUES ('Cash', 0)",
                                    "INSERT INTO categories (Name) VALUES ('Fuel'), ('Food')",
                                    "INSERT INTO payments (AccountId, CategoryId, Date, Amount, Type) VALUES " +
                                    $"(1, NULL, '{Today}', 100, 1), (1, 2, '{Today}', 30, 0), (1, 1, '{Today}', 20, 0), (1, NULL, '{Today}', 5, 0)");
            app.Tap("tab Statistics");
            app.Tap("link " + name);
            return app;
        }

        [Fact]
        public void CashFlow_ShowsIncomesExpensesAndDifference()
        {
            AppDriver app = OpenStatistic("Cash flow");

            // Incomes are 100, expenses are 30 + 20 + 5 = 55, and the difference is 100 - 55 = 45.
            Assert.Equal(new[] { "label Cash flow", "label Incomes", "label " + Money(100), "label Expenses", "label " + Money(55), "label Difference", "label " + Money(45) },
                         app.Lines.Take(7));
        }

        [Fact]
        public void CategorySpreading_ShowsExpensesPerCategoryLargestFirst()
        {
            AppDriver app = OpenStatistic("Category spreading");

            // Food's 30 comes before Fuel's 20, and the uncategorized 5 is listed last under No
            // category.
            Assert.Equal(new[] { "label Category spreading", "label Food", "label " + Money(30), "label Fuel", "label " + Money(20), "label No category", "label " + Money(5) },
                         app.Lines.Take(7));
            // Going back from a statistic page returns to the Statistics list.
            app.Do("back");
            Assert.Equal("label Statistics", app.Lines[0]);
        }
    }
}
