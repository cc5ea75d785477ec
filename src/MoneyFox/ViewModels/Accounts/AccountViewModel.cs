/*
 * One account row on the dashboard: the account's balance today and at the end of the month.
 */
namespace MoneyFox.ViewModels.Accounts
{
    public class AccountViewModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public decimal CurrentBalance { get; set; }

        public decimal EndOfMonthBalance { get; set; }
    }
}
