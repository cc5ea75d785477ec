/*
 * Builds the shell's only navigation: one tab bar with the dashboard, statistics and about tabs,
 * in that order. Each tab's page comes from a DataTemplate, so it is created when the tab is first
 * shown rather than together with the shell.
 */
using MoneyFox.Application.Resources;
using MoneyFox.Views.About;
using MoneyFox.Views.Dashboard;
using MoneyFox.Views.Statistics;
using Xamarin.Forms;

namespace MoneyFox
{
    public class AppShell : Shell
    {
        public AppShell()
        {
            Items.Add(new TabBar
            {
                Items =
                {
                    new ShellContent { Title = Strings.DashboardTitle, ContentTemplate = new DataTemplate(typeof(DashboardPage)) },
                    new ShellContent { Title = Strings.SelectStatisticTitle, ContentTemplate = new DataTemplate(typeof(StatisticSelectorPage)) },
                    new ShellContent { Title = Strings.AboutTitle, ContentTemplate = new DataTemplate(typeof(AboutPage)) }
                }
            });
        }
    }
}
