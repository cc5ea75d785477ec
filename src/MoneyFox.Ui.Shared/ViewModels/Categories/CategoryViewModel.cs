/*
 * An editable copy of a category's fields, passed between the category pages and the payment form.
 */
namespace MoneyFox.Ui.Shared.ViewModels.Categories
{
    public class CategoryViewModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Note { get; set; }

        public bool RequireNote { get; set; }
    }
}
