/*
 * Backs the add payment form. It offers the accounts read once at creation and takes the category
 * back from the category picker by message. On save it checks the entries, inserts one payment and
 * closes the modal page. Amounts are stored as entered, and the type alone decides whether
 * GetBalance adds or subtracts them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using MoneyFox.Application.Data;
using MoneyFox.Application.Resources;
using MoneyFox.Ui.Shared.ViewModels.Categories;
using MoneyFox.ViewModels.Categories;
using MoneyFox.Views.Categories;
using Xamarin.Forms;

namespace MoneyFox.ViewModels.Payments
{
    public class AddPaymentViewModel : ViewModelBase
    {
        private readonly DataStore dataStore;

        public AddPaymentViewModel(DataStore dataStore)
        {
            this.dataStore = dataStore;
            // The store sorts these by name. Accounts added later appear only in a new form.
            Accounts = dataStore.GetAccounts();
            GoToSelectCategoryCommand = new Command(async () => await Shell.Current.Navigation.PushModalAsync(new SelectCategoryPage()));
            SaveCommand = new Command(async () => await SavePaymentAsync());

            // The select category page hands the tapped category back through this message.
            MessagingCenter.Subscribe<SelectCategoryViewModel, CategoryViewModel>(this,
                                                                                  SelectCategoryViewModel.CategorySelectedMessage,
                                                                                  (sender, category) =>
                                                                                  {
                                                                                      // The setter is private, so this message is the only
                                                                                      // way a category gets chosen.
                                                                                      SelectedCategory = category;
                                                                                      RaisePropertyChanged(nameof(SelectedCategory));
                                                                                  });
        }

        /// <summary>
        /// The picker's choices. Type starts as Expense, the enum's first value.
        /// </summary>
        public PaymentType[] PaymentTypes { get; } = { PaymentType.Expense, PaymentType.Income };

        public PaymentType Type { get; set; }

        public decimal Amount { get; set; }

        public List<Account> Accounts { get; }

        public Account SelectedAccount { get; set; }

        public CategoryViewModel SelectedCategory { get; private set; }

        public DateTime Date { get; set; } = DateTime.Today;

        public string Note { get; set; }

        public ICommand GoToSelectCategoryCommand { get; }

        public ICommand SaveCommand { get; }

        private async Task SavePaymentAsync()
        {
            // The account is checked first, and the note is checked only once an account is
            // chosen. For example, a category that requires a note, given a note of only spaces,
            // yields NoteRequiredMessage. Amount is not checked, so zero is saved as is.
            string missing = SelectedAccount == null
                ? Strings.AccountRequiredMessage
                : SelectedCategory?.RequireNote == true && string.IsNullOrWhiteSpace(Note)
                    ? Strings.NoteRequiredMessage
                    : null;
            if(missing != null)
            {
                await Shell.Current.DisplayAlert(Strings.MandatoryFieldEmptyTitle, missing, Strings.OkLabel);
                return;
            }

            // CategoryId stays null when no category was picked.
            dataStore.Add(new Payment
            {
                AccountId = SelectedAccount.Id,
                CategoryId = SelectedCategory?.Id,
                Date = Date,
                Amount = Amount,
                Type = Type,
                Note = Note
            });
            await Shell.Current.Navigation.PopModalAsync();
        }
    }
}
