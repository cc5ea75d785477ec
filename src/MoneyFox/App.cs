using MoneyFox.Application.Data;
using MoneyFox.Styles;

namespace MoneyFox
{
    public class App : Xamarin.Forms.Application
    {
        /// <summary>
        ///     Opens the data file, creating its tables at first start, and shows the shell.
        /// </summary>
        public App(string databasePath)
        {
            Resources.MergedDictionaries.Add(new DefaultTheme());
            ViewModelLocator.DataStore = new DataStore(databasePath);
            MainPage = new AppShell();
        }
    }
}
