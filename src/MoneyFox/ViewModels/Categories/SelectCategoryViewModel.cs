/*
 * Lists categories so that one can be picked into the payment form, grouped by first letter and
 * filtered by a search term. InitializeAsync copies every category from the store, and Search then
 * rebuilds Categories from that copy, so searches never query the store again. Picking a category
 * sends it by message and closes the modal page. Edit and add open their own modal pages over this
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MoneyFox.Application.Data;
using MoneyFox.Ui.Shared.ViewModels.Categories;
using MoneyFox.Views.Categories;
using Xamarin.Forms;

namespace MoneyFox.ViewModels.Categories
{
    public class SelectCategoryViewModel : ViewModelBase
    {
        public const string CategorySelectedMessage = "CategorySelected";

        private readonly DataStore dataStore;
        /// <summary>
        /// Holds the snapshot from the last InitializeAsync. Until that runs, this list is empty
        /// and Categories is null.
        /// </summary>
        private List<CategoryViewModel> allCategories = new List<CategoryViewModel>();

        public SelectCategoryViewModel(DataStore dataStore)
        {
            this.dataStore = dataStore;
            SearchCategoryCommand = new Command<string>(Search);
            SelectCategoryCommand = new Command<CategoryViewModel>(async category =>
            {
                // Sent before the modal closes. AddPaymentViewModel subscribes to this key, with
                // this view model type as the sender.
                MessagingCenter.Send(this, CategorySelectedMessage, category);
                await Shell.Current.Navigation.PopModalAsync();
            });
            GoToEditCategoryCommand = new Command<CategoryViewModel>(async category => await Shell.Current.Navigation.PushModalAsync(new EditCategoryPage(category)));
            GoToAddCategoryCommand = new Command(async () => await Shell.Current.Navigation.PushModalAsync(new AddCategoryPage()));
        }

        /// <summary>
        ///     Categories grouped by their name's first letter; groups and names sorted.
        /// </summary>
        public List<IGrouping<string, CategoryViewModel>> Categories { get; private set; }

        public string SearchTerm { get; set; }

        public ICommand SearchCategoryCommand { get; }

        public ICommand SelectCategoryCommand { get; }

        public ICommand GoToEditCategoryCommand { get; }

        public ICommand GoToAddCategoryCommand { get; }

        public Task InitializeAsync()
        {
            allCategories = dataStore.GetCategories()
                                     .Select(c => new CategoryViewModel { Id = c.Id, Name = c.Name, Note = c.Note, RequireNote = c.RequireNote })
                                     .ToList();
            // Reapplies SearchTerm, so a reload after adding or editing a category keeps the
            // current filter.
            Search(SearchTerm);
            return Task.CompletedTask;
        }

        /// <summary>
        ///     Keeps the names that contain the search term, ignoring case; an empty term keeps all.
        /// </summary>
        private void Search(string searchTerm)
        {
            // For example, apple, Bank and avocado sort to apple, avocado, Bank and form the
            // groups A, then B. The key is uppercased in the current culture.
            Categories = allCategories.Where(c => string.IsNullOrEmpty(searchTerm) || c.Name.IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) >= 0)
                                      .OrderBy(c => c.Name, StringComparer.CurrentCultureIgnoreCase)
                                      .GroupBy(c => c.Name.Substring(0, 1).ToUpper())
                                      .OrderBy(g => g.Key)
                                      .ToList();
            // Categories has no notifying setter, so bindings are told of the change here.
            RaisePropertyChanged(nameof(Categories));
        }
    }
}
