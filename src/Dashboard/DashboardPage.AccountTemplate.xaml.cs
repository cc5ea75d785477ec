/*
 * Builds the item template for the dashboard's account list. Each account becomes a tappable card
 * showing its name, its current balance and its end-of-month balance, with both amounts passed
 * through a shared formatting converter. Tapping a card runs a command from the list's own binding
 * context and passes the tapped account. Styles, colours and converters are looked up on the page
 * first and then in the application resources.
 */
namespace MoneyFox.Views.Dashboard
{
    using MoneyFox.Application.Resources;
    using Xamarin.Forms;
    using Xamarin.Forms.PancakeView;

    /// <summary>
    ///     Start page for the application
    /// </summary>
    public partial class DashboardPage : ContentPage
    {
        private DataTemplate CreateAccountTemplate()
        {
            // The factory runs once for each item view created, so each card gets its own labels
            // and tap recognizer rather than sharing instances between items.
            return new DataTemplate(() =>
            {
                var tapGestureRecognizer = new TapGestureRecognizer();
                // Inside the template the binding context is the account, so the command is
                // resolved through AccountCollectionView's binding context instead of the item's.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty,
                                                new Binding("BindingContext.GoToTransactionListCommand", source: AccountCollectionView));
                // The path "." binds the parameter to the item itself, so the command receives the
                // whole account object that was tapped.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var nameLabel = new Label
                {
                    Style = (Style) GetStaticResource("TextHead"),
                    VerticalTextAlignment = TextAlignment.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Margin = new Thickness(10, 2, 0, 0)
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

                var currentBalanceLabel = new Label
                {
                    FontSize = 20,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0, 0, 6, 2),
                    FontFamily = "Product"
                };
                // Both balance labels share the AmountFormatConverter resource, so they display
                // the same amount format.
                currentBalanceLabel.SetBinding(Label.TextProperty,
                                               new Binding("CurrentBalance", converter: (IValueConverter) GetStaticResource("AmountFormatConverter")));

                var endOfMonthBalanceLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.End,
                    HorizontalTextAlignment = TextAlignment.End,
                    FontSize = 10,
                    Margin = new Thickness(0, 0, 6, 2),
                    FontFamily = "Product"
                };
                endOfMonthBalanceLabel.SetBinding(Label.TextProperty,
                                                  new Binding("EndOfMonthBalance", converter: (IValueConverter) GetStaticResource("AmountFormatConverter")));

                // The grid children have no rows or columns and all sit in one cell. Their
                // alignments place the name top-left, the current balance in the centre and the
                // end-of-month row bottom-right.
                var pancakeView = new PancakeView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 80,
                    Shadow = new DropShadow(),
                    CornerRadius = 10,
                    Content = new Grid
                    {
                        Children =
                        {
                            nameLabel,
                            currentBalanceLabel,
                            new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                VerticalOptions = LayoutOptions.End,
                                HorizontalOptions = LayoutOptions.End,

                                Children =
                                {
                                    new Label
                                    {
                                        VerticalTextAlignment = TextAlignment.End,
                                        HorizontalTextAlignment = TextAlignment.End,
                                        FontSize = 10,
                                        Margin = new Thickness(0, 0, 0, 2),
                                        FontFamily = "Product",
                                        Text = Strings.EndOfMonthLabel
                                    },

                                    endOfMonthBalanceLabel
                                }
                            }
                        }
                    }
                };
                // The background switches between the light and dark card colours when the app
                // theme changes.
                pancakeView.SetAppThemeColor(VisualElement.BackgroundColorProperty,
                                             (Color) GetStaticResource("CardBackgroundLight"),
                                             (Color) GetStaticResource("CardBackgroundDark"));

                // The outer grid's padding spaces the cards apart, and WidthRequest fixes each
                // card at 180 wide. The recognizer sits on this grid, so taps in the padding also
                // open the account.
                return new Grid
                {
                    GestureRecognizers =
                    {
                        tapGestureRecognizer
                    },

                    Padding = new Thickness(10, 15, 10, 15),
                    WidthRequest = 180,

                    Children =
                    {
                        pancakeView
                    }
                };
            });
        }

        /// <summary>
        /// Returns a page-level resource when one exists under the key. Otherwise it reads the
        /// application-wide dictionary, so page resources can override global ones with the same
        /// key.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if(Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }

            return Xamarin.Forms.Application.Current.Resources[key];
        }
    }
}
