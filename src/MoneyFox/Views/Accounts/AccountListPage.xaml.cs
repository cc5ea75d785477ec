using Xamarin.Forms;

namespace MoneyFox.Views.Accounts
{
    /// <summary>
    ///     Shown over the dashboard, whose view model it shares.
    /// </summary>
    public partial class AccountListPage : ContentPage
    {
        public AccountListPage()
        {
            InitializeComponent();
        }
    }
}
