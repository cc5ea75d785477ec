using System.Threading.Tasks;
using System.Windows.Input;
using MoneyFox.Application.Data;
using MoneyFox.Application.Resources;
using MoneyFox.Ui.Shared.ViewModels.Categories;
using Xamarin.Forms;

namespace MoneyFox.ViewModels.Categories
{
    /// <summary>
    ///     Saves a new category, or an existing one when SelectedCategory is set to it.
    /// </summary>
    public class AddCategoryViewModel
    {
        private readonly DataStore dataStore;

        public AddCategoryViewModel(DataStore dataStore)
        {
            this.dataStore = dataStore;
            SaveCommand = new Command(async () => await SaveCategoryAsync());
        }

        public CategoryViewModel SelectedCategory { get; set; } = new CategoryViewModel();

        public ICommand SaveCommand { get; }

        private async Task SaveCategoryAsync()
        {
            // Categories are grouped by their name's first letter, so a blank name is refused.
            if(string.IsNullOrWhiteSpace(SelectedCategory.Name))
            {
                await Shell.Current.DisplayAlert(Strings.MandatoryFieldEmptyTitle, Strings.NameRequiredMessage, Strings.OkLabel);
                return;
            }

            dataStore.Save(new Category
            {
                Id = SelectedCategory.Id,
                Name = SelectedCategory.Name,
                Note = SelectedCategory.Note,
                RequireNote = SelectedCategory.RequireNote
            });
            await Shell.Current.Navigation.PopModalAsync();
        }
    }
}
