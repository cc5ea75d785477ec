/*
 * Modal page for adding a category: it binds to the add-category view model from the locator and
 * adds two primary toolbar items, one closing the modal and one running the view model's save
 * command.
 */
using System.Diagnostics.CodeAnalysis;
using MoneyFox.Application.Resources;
using MoneyFox.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoneyFox.Views.Categories
{
    /// <summary>
    ///     Add View for Category
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ExcludeFromCodeCoverage]
    public partial class AddCategoryPage : ModalContentPage
    {
        public AddCategoryPage()
        {
            InitializeComponent();
            // The save item reads this back through the ViewModel cast each time it is tapped, so
            // a BindingContext of another type would make that cast throw.
            BindingContext = ViewModelLocator.AddCategoryViewModel;

            var cancelToolbarItem = new ToolbarItem
            {
                Command = new Command(async () => { await Navigation.PopModalAsync(); }),
                Text = Strings.CancelLabel,
                Priority = -1,
                Order = ToolbarItemOrder.Primary
            };

            var saveToolbarItem = new ToolbarItem
            {
                Command = new Command(() => ViewModel.SaveCommand.Execute(null)),
                Text = Strings.SaveLabel,
                Priority = 1,
                Order = ToolbarItemOrder.Primary
            };

            ToolbarItems.Add(cancelToolbarItem);
            ToolbarItems.Add(saveToolbarItem);
        }

        private MoneyFox.ViewModels.Categories.AddCategoryViewModel ViewModel => (MoneyFox.ViewModels.Categories.AddCategoryViewModel)BindingContext;
    }
}
