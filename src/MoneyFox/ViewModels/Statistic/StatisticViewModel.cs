/*
 * A named statistic whose rows come from the function it is given, run anew on each Load. Rows is
 * null until the first Load.
 */
using System;
using System.Collections.Generic;

namespace MoneyFox.ViewModels.Statistic
{
    /// <summary>
    ///     One statistic: its rows are computed from the data file each time it is loaded.
    /// </summary>
    public class StatisticViewModel : ViewModelBase
    {
        private readonly Func<List<StatisticEntry>> computeRows;

        public StatisticViewModel(string name, string description, Func<List<StatisticEntry>> computeRows)
        {
            Name = name;
            Description = description;
            this.computeRows = computeRows;
        }

        public string Name { get; }

        public string Description { get; }

        public List<StatisticEntry> Rows { get; private set; }

        public void Load()
        {
            Rows = computeRows();
            // Only Rows is announced, since the name and description never change.
            RaisePropertyChanged(nameof(Rows));
        }
    }

    /// <summary>
    /// One fixed row: a label and its amount.
    /// </summary>
    public class StatisticEntry
    {
        public StatisticEntry(string label, decimal amount)
        {
            Label = label;
            Amount = amount;
        }

        public string Label { get; }

        public decimal Amount { get; }
    }
}
