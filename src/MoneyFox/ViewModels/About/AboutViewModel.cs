/*
 * Backs the about page. It gives the version of the assembly that holds this class, and one
 * command per outside address that hands the address to the platform to open.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MoneyFox.ViewModels.About
{
    public class AboutViewModel
    {
        /// <summary>
        /// Fixed addresses. The mailto one opens a mail draft rather than a web page.
        /// </summary>
        private const string WebsiteUrl = "https://www.example.com";
        private const string SupportMail = "mailto:support@example.com";
        private const string StoreUrl = "https://store.example.com/apps/finance";
        private const string TranslationUrl = "https://www.crowdin.com/project/example-finance";
        private const string RepositoryUrl = "https://www.github.com/example/finance";
        private const string ContributorsUrl = "https://www.github.com/example/finance/graphs/contributors";
        private const string DesignerUrl = "https://twitter.com/SampleDesigner";

        public string Version => typeof(AboutViewModel).Assembly.GetName().Version.ToString();

        public ICommand GoToWebsiteCommand { get; } = OpenCommand(WebsiteUrl);

        public ICommand SendMailCommand { get; } = OpenCommand(SupportMail);

        public ICommand RateAppCommand { get; } = OpenCommand(StoreUrl);

        public ICommand GoToTranslationProjectCommand { get; } = OpenCommand(TranslationUrl);

        public ICommand GoToRepositoryCommand { get; } = OpenCommand(RepositoryUrl);

        public ICommand GoToContributionPageCommand { get; } = OpenCommand(ContributorsUrl);

        public ICommand GoToDesignerTwitterAccountCommand { get; } = OpenCommand(DesignerUrl);

        /// <summary>
        /// Each command opens its address through Device.OpenUri. The commands are built per
        /// instance and are never replaced.
        /// </summary>
        private static ICommand OpenCommand(string address) => new Command(() => Device.OpenUri(new Uri(address)));
    }
}
