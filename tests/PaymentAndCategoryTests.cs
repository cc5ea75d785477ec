/*
 * Walks the add-payment and category pages through AppDriver. It checks the alerts that refuse
 * incomplete entries, the rows written to the data file, and the lists and figures shown
 * afterwards.
 */
using System.Linq;
using Xunit;
using static Tests.AppDriver;

namespace Tests
{
    public class PaymentAndCategoryTests
    {
        [Fact]
        public void AddPayment_RefusesMissingAccountAndNote_TakesCategoryBack_SavesAndDashboardUpdates()
        {
            var app = new AppDriver("INSERT INTO accounts (Name, OpeningBalance) VALUES ('Cash', 100)",
                                    "INSERT INTO categories (Name, RequireNote) VALUES ('Rent', 1)");
            // A verbatim string, so the prefix keeps the backslash escape exactly as written.
            app.Tap(@"button \uF067");
            app.Tap("entry Amount", "30");
            app.Tap("toolbar Save");
            Assert.Contains("alert Missing entry: Please choose an account.", app.Output.ToString());

            app.Tap("button Select category");
            app.Tap("link Rent");
            Assert.Contains("button Rent", app.Lines);
            app.Tap("picker Account", "1");
            app.Tap("toolbar Save");
            Assert.Contains("alert Missing entry: This category requires a note.", app.Output.ToString());
            // Neither refused save wrote a row.
            Assert.Equal(0, app.Count("payments"));

            app.Tap("entry Note", "March");
            app.Tap("toolbar Save");
            Assert.Equal(1, app.Count("payments"));
            // The saved 30 counts as an expense, so Cash's opening balance of 100 falls to 70 on
            // the dashboard, and the month's expense label shows 30.
            Assert.Equal("link " + Money(70), app.Lines[3]);
            Assert.Contains("label - " + Money(30), app.Lines);
        }

        [Fact]
        public void Categories_RefuseBlankName_AreGroupedSearchedAndEdited()
        {
            var app = new AppDriver();
            app.Tap(@"button \uF067");
            app.Tap("button Select category");
            app.Tap(@"button \uF067");
            app.Tap("entry Category name", " ");
            app.Tap("toolbar Save");
            Assert.Contains("alert Missing entry: Please enter a name.", app.Output.ToString());
            Assert.Equal("label Add category", app.Lines[2]);
            Assert.Equal(0, app.Count("categories"));

            foreach(string name in new[] { "Rent", "food", "Fuel" })
            {
                app.Tap("entry Category name", name);
                app.Tap("toolbar Save");
                // Each save leaves the form, so the add button is tapped again to reach a fresh
                // one. The last of these forms is cancelled below.
                app.Tap(@"button \uF067");
            }

            app.Tap("toolbar Cancel");
            // Skip(1) drops the page's first label or link, which leaves only the group headers
            // and category links.
            string[] Items() => app.Lines.Where(l => l.StartsWith("label ") || l.StartsWith("link ")).Skip(1).ToArray();
            // Groups are keyed by the upper-case first letter, and food sorts ahead of Fuel, so
            // the order does not follow character codes, in which F precedes f.
            Assert.Equal(new[] { "label F", "link food", "link Fuel", "label R", "link Rent" }, Items());

            // The filter ignores case: "fu" keeps Fuel but not food. Tapping search again without
            // text brings back all five items.
            app.Tap("search", "fu");
            Assert.Equal(new[] { "label F", "link Fuel" }, Items());
            app.Tap("search");
            Assert.Equal(5, Items().Length);

            // Fuel's swipe Edit is the line after Fuel's own.
            app.Do($"{System.Array.IndexOf(app.Lines, "link Fuel") + 2}");
            app.Tap("entry Category name", "Gas");
            app.Tap("toolbar Save");
            // The renamed category moves into a new G group.
            Assert.Equal(new[] { "label F", "link food", "label G", "link Gas", "label R", "link Rent" }, Items());

            app.Tap("toolbar Cancel");
            // Cancel on the category list returns to the Add payment page it was opened from.
            Assert.Equal("label Add payment", app.Lines[2]);
        }
    }
}
