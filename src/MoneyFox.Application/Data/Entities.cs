/*
 * Three sqlite-net row types, one table each. A payment links to its account and, optionally, to
 * its category by id. Id stays 0 until Insert fills it from AutoIncrement, and DataStore.Save
 * relies on that to choose between insert and update.
 */
using System;
using SQLite;

namespace MoneyFox.Application.Data
{
    public enum PaymentType
    {
        Expense,
        Income
    }

    [Table("accounts")]
    public class Account
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Name { get; set; }

        public decimal OpeningBalance { get; set; }
    }

    [Table("payments")]
    public class Payment
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int AccountId { get; set; }

        /// <summary>
        /// Null means the payment has no category.
        /// </summary>
        public int? CategoryId { get; set; }

        public DateTime Date { get; set; }

        public decimal Amount { get; set; }

        public PaymentType Type { get; set; }

        public string Note { get; set; }
    }

    [Table("categories")]
    public class Category
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Name { get; set; }

        public string Note { get; set; }

        public bool RequireNote { get; set; }
    }
}
