using MoneyFox.Ui.Shared.ViewModels.Categories;
using MoneyFox.ViewModels.Categories;

namespace MoneyFox.Views.Categories
{
    /// <summary>
    ///     The add page's twin over an existing category: its cancel and save come from the add page.
    /// </summary>
    public partial class EditCategoryPage : AddCategoryPage
    {
        public EditCategoryPage(CategoryViewModel category)
        {
            // Set before this page's content is built, so its entries bind to the category.
            ((AddCategoryViewModel)BindingContext).SelectedCategory = category;
            InitializeComponent();
        }
    }
}
