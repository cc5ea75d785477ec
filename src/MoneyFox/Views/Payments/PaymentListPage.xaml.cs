/*
 * Its view model is set by the dashboard's payment list command.
 */
using Xamarin.Forms;

namespace MoneyFox.Views.Payments
{
    public partial class PaymentListPage : ContentPage
    {
        public PaymentListPage()
        {
            InitializeComponent();
        }
    }
}
