/*
 * Xamarin.Forms content view whose layout and bindings are defined in its XAML markup.
 */
using Xamarin.Forms;

namespace MoneyFox.Views.Categories {
    public partial class ModifyCategoryContentView : ContentView {
        public ModifyCategoryContentView() {
            InitializeComponent();
        }
    }
}
