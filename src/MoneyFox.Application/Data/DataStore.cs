using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace MoneyFox.Application.Data
{
    /// <summary>
    ///     The app's one SQLite file; its tables are created at first start. Dates are stored as
    ///     yyyy-MM-dd text, so they compare in date order.
    /// </summary>
    public class DataStore
    {
        private readonly SQLiteConnection db;

        public DataStore(string databasePath)
        {
            db = new SQLiteConnection(new SQLiteConnectionString(databasePath,
                                                                 SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create,
                                                                 false,
                                                                 dateTimeStringFormat: "yyyy-MM-dd"));
            db.CreateTable<Account>();
            db.CreateTable<Payment>();
            db.CreateTable<Category>();
        }

        public List<Account> GetAccounts() => db.Table<Account>().OrderBy(a => a.Name).ToList();

        public List<Category> GetCategories() => db.Table<Category>().ToList();

        public List<Payment> GetPayments(int accountId) => db.Table<Payment>().Where(p => p.AccountId == accountId).ToList();

        /// <summary>
        ///     All accounts' payments dated in the month of the given day.
        /// </summary>
        public List<Payment> GetPaymentsOfMonth(DateTime day)
        {
            var first = new DateTime(day.Year, day.Month, 1);
            DateTime last = first.AddMonths(1).AddDays(-1);
            return db.Table<Payment>().Where(p => p.Date >= first && p.Date <= last).ToList();
        }

        /// <summary>
        ///     The opening balance plus the incomes less the expenses dated up to the given day.
        /// </summary>
        public decimal GetBalance(Account account, DateTime upTo)
        {
            return account.OpeningBalance
                   + db.Table<Payment>()
                       .Where(p => p.AccountId == account.Id && p.Date <= upTo)
                       .ToList()
                       .Sum(p => p.Type == PaymentType.Income ? p.Amount : -p.Amount);
        }

        public decimal GetMonthlyTotal(PaymentType type, DateTime day) => GetPaymentsOfMonth(day).Where(p => p.Type == type).Sum(p => p.Amount);

        public void Save(Category category)
        {
            if(category.Id == 0) db.Insert(category);
            else db.Update(category);
        }

        public void Add(Payment payment) => db.Insert(payment);
    }
}
