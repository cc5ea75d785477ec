/*
 * A modal form with a fresh AddPaymentViewModel for each page. Cancel closes it without saving,
 * while save goes through the view model.
 */
using System;
using MoneyFox.Controls;

namespace MoneyFox.Views.Payments
{
    public partial class AddPaymentPage : ModalContentPage
    {
        public AddPaymentPage()
        {
            InitializeComponent();
            BindingContext = ViewModelLocator.AddPaymentViewModel;
        }

        private async void OnCancelClicked(object sender, EventArgs e) => await Navigation.PopModalAsync();
    }
}
