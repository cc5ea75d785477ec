/*
 * A snapshot of one account's payments for the list page, built once in the constructor, so
 * payments added later show only in a new view model. Each row carries its category's name, looked
 * up by id, or null when the payment has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoneyFox.Application.Data;
using MoneyFox.ViewModels.Accounts;

namespace MoneyFox.ViewModels.Payments
{
    /// <summary>
    ///     One account's payments, newest first.
    /// </summary>
    public class PaymentListViewModel
    {
        public PaymentListViewModel(DataStore dataStore, AccountViewModel account)
        {
            AccountName = account.Name;
            // One read of all categories serves the name lookup for every row.
            Dictionary<int, string> categoryNames = dataStore.GetCategories().ToDictionary(c => c.Id, c => c.Name);
            // Payments on the same day are ordered by Id, highest first, so the later insert comes
            // first.
            Payments = dataStore.GetPayments(account.Id)
                                .OrderByDescending(p => p.Date)
                                .ThenByDescending(p => p.Id)
                                .Select(p => new PaymentViewModel
                                {
                                    Date = p.Date,
                                    Type = p.Type,
                                    Amount = p.Amount,
                                    CategoryName = p.CategoryId.HasValue ? categoryNames[p.CategoryId.Value] : null,
                                    Note = p.Note
                                })
                                .ToList();
        }

        public string AccountName { get; }

        public List<PaymentViewModel> Payments { get; }
    }

    /// <summary>
    /// One list row. Amount is unsigned, and Type tells income from expense.
    /// </summary>
    public class PaymentViewModel
    {
        public DateTime Date { get; set; }

        public PaymentType Type { get; set; }

        public decimal Amount { get; set; }

        public string CategoryName { get; set; }

        public string Note { get; set; }
    }
}
