/*
 * Modal category picker: the constructor binds a shared view model and adds a cancel button that
 * closes the page, and every appearance reinitializes that view model.
 */
using Xamarin.Forms;

namespace MoneyFox.Views.Categories;

public partial class SelectCategoryPage : ContentPage
{
    /// <summary>
    /// The cast assumes the binding context set in the constructor stays unchanged.
    /// </summary>
    private MoneyFox.ViewModels.Categories.SelectCategoryViewModel ViewModel => (MoneyFox.ViewModels.Categories.SelectCategoryViewModel)BindingContext;

    public SelectCategoryPage()
    {
        InitializeComponent();

        BindingContext = ViewModelLocator.SelectCategoryViewModel;

        // Cancel pops a modal page, so this page must be pushed modally.
        var toolbarItem = new ToolbarItem()
        {
            Command = new Command(async () => await Navigation.PopModalAsync()),
            Text = Application.Resources.Strings.CancelLabel,
            Priority = -1,
            Order = ToolbarItemOrder.Primary
        };

        ToolbarItems.Add(toolbarItem);
    }

    protected override async void OnAppearing()
    {
        // Runs on each appearance, not just the first.
        await ViewModel.InitializeAsync();
    }
}
