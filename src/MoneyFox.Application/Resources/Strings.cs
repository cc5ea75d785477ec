/*
 * Fixed English texts for page titles, labels, alert titles and messages, read by key as Strings.X
 * from the shell, the view models and the pages. Being const, each text is copied into every
 * assembly that uses it, so changing one means rebuilding those assemblies too.
 */
namespace MoneyFox.Application.Resources
{
    /// <summary>
    ///     The app's texts, one per key that the pages and code use.
    /// </summary>
    public static class Strings
    {
        public const string AboutTitle = "About";
        public const string AccountLabel = "Account";
        /// <summary>
        /// Shown under the MandatoryFieldEmptyTitle alert when a payment is saved without an
        /// account. NameRequiredMessage and NoteRequiredMessage are used the same way by the
        /// category and payment save checks.
        /// </summary>
        public const string AccountRequiredMessage = "Please choose an account.";
        public const string AccountsTitle = "Accounts";
        public const string AddCategoryTitle = "Add category";
        public const string AddPaymentTitle = "Add payment";
        public const string AmountLabel = "Amount";
        public const string AssetsLabel = "Assets";
        public const string BudgetsLabel = "Budgets";
        public const string CancelLabel = "Cancel";
        /// <summary>
        /// CashFlowLabel and CashFlowDescription name and describe the first statistic, and the
        /// category spreading pair names the second.
        /// </summary>
        public const string CashFlowDescription = "Incomes, expenses and their difference this month";
        public const string CashFlowLabel = "Cash flow";
        public const string CategoriesTitle = "Categories";
        public const string CategoryNameLabel = "Category name";
        public const string CategorySpreadingDescription = "Expenses per category this month";
        public const string CategorySpreadingLabel = "Category spreading";
        public const string ContactLabel = "Contact";
        public const string ContributerLabel = "Contributors";
        /// <summary>
        /// DashboardTitle, SelectStatisticTitle and AboutTitle are the tab titles, in the order
        /// AppShell adds them.
        /// </summary>
        public const string DashboardTitle = "Dashboard";
        public const string EditCategoryTitle = "Edit category";
        public const string EditLabel = "Edit";
        public const string EmailLabel = "E-mail";
        public const string EndOfMonthLabel = "End of month:";
        /// <summary>
        /// ExpensesLabel and IncomesLabel label the first two rows of the cash flow statistic.
        /// </summary>
        public const string ExpensesLabel = "Expenses";
        public const string GoToAccountsLabel = "Go to accounts";
        public const string GoToBudgetsLabel = "Go to budgets";
        public const string IconDesignerLabel = "Icon designer";
        public const string IncomeAndExpensesLabel = "Income and expenses";
        public const string IncomesLabel = "Incomes";
        /// <summary>
        /// Labels the cash flow row that holds incomes minus expenses, which is negative when
        /// expenses are larger.
        /// </summary>
        public const string IncreaseLabel = "Difference";
        public const string InfoOpenSource = "This app is open source:";
        public const string MandatoryFieldEmptyTitle = "Missing entry";
        public const string NameRequiredMessage = "Please enter a name.";
        public const string NoAccountsMessage = "No accounts";
        public const string NoCategoriesMessage = "No categories";
        /// <summary>
        /// Labels the category spreading row that sums this month's expenses that have no category.
        /// </summary>
        public const string NoCategoryLabel = "No category";
        public const string NoteLabel = "Note";
        public const string NoteRequiredMessage = "This category requires a note.";
        public const string OkLabel = "OK";
        public const string RateLabel = "Rate this app";
        public const string RequireNoteCheckbox = "Require a note";
        public const string SaveLabel = "Save";
        public const string SelectCategoryLabel = "Select category";
        public const string SelectStatisticTitle = "Statistics";
        public const string TranslationLabel = "Help to translate:";
        public const string VersionLabel = "Version:";
        public const string WebsiteLabel = "Website";
        public const string WelcomeLabel = "Welcome!";
    }
}
