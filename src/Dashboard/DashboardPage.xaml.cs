/*
 * Builds the dashboard page in code, binding its title-bar add button, tappable assets card,
 * horizontal account list, income and expense cards and a hidden budget section to properties and
 * commands of the binding context. Styles and colors come from GetStaticResource.
 */
using MoneyFox.Converter;
using MoneyFox.Application.Resources;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace MoneyFox.Views.Dashboard
{
    public partial class DashboardPage : ContentPage
    {
        private void InitializeComponent()
        {
            var amountFormatConverter = new AmountFormatConverter();
            Resources.Add("AmountFormatConverter", amountFormatConverter);

            var addPaymentButton = new Button
            {
                Margin = new Thickness(0, 0, 5, 0),
                Padding = new Thickness(0),
                BorderWidth = 0,
                FontFamily = "FontAwesome",
                FontSize = 24,
                HeightRequest = 44,
                HorizontalOptions = LayoutOptions.End,
                Style = GetStaticResource<Style>("PrimaryButton"),
                Text = "\uF067",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 66
            };
            addPaymentButton.SetBinding(Button.CommandProperty, "GoToAddPaymentCommand");

            var titleGrid = new Grid();
            titleGrid.Children.Add(addPaymentButton);
            Shell.SetTitleView(this, titleGrid);

            var contentGrid = new Grid
            {
                Padding = new Thickness(15),
                IsClippedToBounds = false,
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = 35 },
                    new RowDefinition { Height = 40 },
                    new RowDefinition { Height = 90 },
                    new RowDefinition { Height = 160 },
                    new RowDefinition { Height = 140 },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var welcomeLabel = new Label
            {
                Style = GetStaticResource<Style>("TextHeadline"),
                Text = Strings.WelcomeLabel
            };
            contentGrid.Children.Add(welcomeLabel);

            var assetsTitleLabel = new Label
            {
                Style = GetStaticResource<Style>("TextTitle"),
                Text = Strings.AssetsLabel,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(assetsTitleLabel, 1);
            contentGrid.Children.Add(assetsTitleLabel);

            var assetsCard = new PancakeView
            {
                CornerRadius = new CornerRadius(10),
                HeightRequest = 120,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Shadow = new DropShadow()
            };
            Grid.SetRow(assetsCard, 2);
            SetThemedBackground(assetsCard, "CardBackgroundLight", "CardBackgroundDark");

            var assetsGrid = new Grid();
            var goToAccountsGesture = new TapGestureRecognizer();
            goToAccountsGesture.SetBinding(TapGestureRecognizer.CommandProperty, "GoToAccountsCommand");
            assetsGrid.GestureRecognizers.Add(goToAccountsGesture);

            var assetsLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Product",
                FontSize = 22,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            assetsLabel.SetBinding(Label.TextProperty, new Binding("Assets", converter: amountFormatConverter));
            assetsGrid.Children.Add(assetsLabel);

            var endOfMonthStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End
            };

            var endOfMonthTitleLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 2),
                FontFamily = "Product",
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.End,
                Text = Strings.EndOfMonthLabel,
                VerticalTextAlignment = TextAlignment.End
            };
            endOfMonthStack.Children.Add(endOfMonthTitleLabel);

            var endOfMonthBalanceLabel = new Label
            {
                Margin = new Thickness(0, 0, 6, 2),
                FontFamily = "Product",
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.End
            };
            endOfMonthBalanceLabel.SetBinding(Label.TextProperty, new Binding("EndOfMonthBalance", converter: amountFormatConverter));
            endOfMonthStack.Children.Add(endOfMonthBalanceLabel);

            assetsGrid.Children.Add(endOfMonthStack);
            assetsCard.Content = assetsGrid;
            contentGrid.Children.Add(assetsCard);

            var accountsStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(accountsStack, 3);

            AccountCollectionView = new CollectionView
            {
                StyleId = "AccountCollectionView",
                EmptyView = Strings.NoAccountsMessage,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal),
                ItemTemplate = CreateAccountTemplate()
            };
            AccountCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "Accounts");
            accountsStack.Children.Add(AccountCollectionView);

            var goToAccountsButton = new Button
            {
                Margin = new Thickness(0, 12, 0, 0),
                HorizontalOptions = LayoutOptions.End,
                Style = GetStaticResource<Style>("LinkButton"),
                Text = Strings.GoToAccountsLabel
            };
            SetThemedBackground(goToAccountsButton, "BackgroundColorLight", "BackgroundColorDark");
            goToAccountsButton.SetBinding(Button.CommandProperty, "GoToAccountsCommand");
            accountsStack.Children.Add(goToAccountsButton);

            contentGrid.Children.Add(accountsStack);

            var incomeExpenseStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(incomeExpenseStack, 4);

            var incomeExpenseTitleLabel = new Label
            {
                Style = GetStaticResource<Style>("TextTitle"),
                Text = Strings.IncomeAndExpensesLabel,
                VerticalOptions = LayoutOptions.Center
            };
            incomeExpenseStack.Children.Add(incomeExpenseTitleLabel);

            var incomeExpenseGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var incomeCard = new PancakeView
            {
                CornerRadius = new CornerRadius(10),
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Shadow = new DropShadow()
            };
            Grid.SetColumn(incomeCard, 0);
            SetThemedBackground(incomeCard, "CardBackgroundLight", "CardBackgroundDark");

            var incomeGrid = new Grid();
            var incomeLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Product",
                FontSize = 18,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            incomeLabel.SetBinding(Label.TextProperty, new Binding("MonthlyIncomes", converter: amountFormatConverter, stringFormat: "+ {0:C}"));
            incomeGrid.Children.Add(incomeLabel);
            incomeCard.Content = incomeGrid;
            incomeExpenseGrid.Children.Add(incomeCard);

            var expenseCard = new PancakeView
            {
                CornerRadius = new CornerRadius(10),
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Shadow = new DropShadow()
            };
            Grid.SetColumn(expenseCard, 1);
            SetThemedBackground(expenseCard, "CardBackgroundLight", "CardBackgroundDark");

            var expenseGrid = new Grid();
            var expenseLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Product",
                FontSize = 18,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            expenseLabel.SetBinding(Label.TextProperty, new Binding("MonthlyExpenses", converter: amountFormatConverter, stringFormat: "- {0:C}"));
            expenseGrid.Children.Add(expenseLabel);
            expenseCard.Content = expenseGrid;
            incomeExpenseGrid.Children.Add(expenseCard);

            incomeExpenseStack.Children.Add(incomeExpenseGrid);
            contentGrid.Children.Add(incomeExpenseStack);

            var budgetStack = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                IsVisible = false
            };
            Grid.SetRow(budgetStack, 5);

            var budgetTitleLabel = new Label
            {
                Style = GetStaticResource<Style>("TextTitle"),
                Text = Strings.BudgetsLabel,
                VerticalOptions = LayoutOptions.Center
            };
            budgetStack.Children.Add(budgetTitleLabel);

            var budgetCard = new PancakeView
            {
                Padding = new Thickness(20),
                CornerRadius = new CornerRadius(15),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Shadow = new DropShadow()
            };
            SetThemedBackground(budgetCard, "CardBackgroundLight", "CardBackgroundDark");

            var budgetEntriesStack = new StackLayout();
            budgetEntriesStack.SetBinding(BindableLayout.ItemsSourceProperty, "BudgetEntries");
            BindableLayout.SetItemTemplate(budgetEntriesStack, CreateBudgetEntryTemplate());
            budgetCard.Content = budgetEntriesStack;
            budgetStack.Children.Add(budgetCard);

            var goToBudgetsButton = new Button
            {
                Margin = new Thickness(0, 12, 0, 0),
                HorizontalOptions = LayoutOptions.End,
                Style = GetStaticResource<Style>("LinkButton"),
                Text = Strings.GoToBudgetsLabel
            };
            SetThemedBackground(goToBudgetsButton, "BackgroundColorLight", "BackgroundColorDark");
            goToBudgetsButton.SetBinding(Button.CommandProperty, "GoToBudgetsCommand");
            budgetStack.Children.Add(goToBudgetsButton);

            contentGrid.Children.Add(budgetStack);

            Content = new ScrollView
            {
                Content = contentGrid
            };
        }

        private void SetThemedBackground(VisualElement element, string lightKey, string darkKey)
        {
            // Light and dark colors are both resolved once here, and the platform switches between
            // them when the app theme changes.
            element.SetOnAppTheme(VisualElement.BackgroundColorProperty,
                                  GetStaticResource<Color>(lightKey),
                                  GetStaticResource<Color>(darkKey));
        }

        private T GetStaticResource<T>(string key)
        {
            // The page's own resources are checked first, then the application's. A missing key
            // yields default(T) instead of throwing.
            if(Resources.TryGetValue(key, out object value)
               || (Xamarin.Forms.Application.Current != null
                   && Xamarin.Forms.Application.Current.Resources.TryGetValue(key, out value)))
            {
                return (T)value;
            }

            return default(T);
        }
    }
}
