/*
 * Gives each test its own SQLite data file in the temp folder, named by a new Guid, and seeds it
 * with raw SQL. It then runs the app on that file through HostPlatform and taps screen lines by
 * their text instead of their number. The assembly attribute below makes the tests run one at a
 * time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using MoneyFox.Application.Data;
using SQLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    ///     Starts the app in the stand-in platform on a new data file and taps lines of its screen by their text.
    /// </summary>
    public class AppDriver
    {
        public AppDriver(params string[] seedSql)
        {
            DataFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            // The store is constructed on the file before the seed statements run. The seeding
            // connection is disposed before the platform opens the file.
            new DataStore(DataFile);
            using(var db = new SQLiteConnection(DataFile))
            {
                foreach(string sql in seedSql) db.Execute(sql);
            }

            Host = new HostPlatform(DataFile, Output);
            Screen = Host.Show();
        }

        public string DataFile { get; }

        public StringWriter Output { get; } = new StringWriter();

        public HostPlatform Host { get; }

        public string Screen { get; private set; }

        public static string Day(DateTime day) => day.ToString("yyyy-MM-dd");

        public static string Money(decimal amount) => $"{amount:C}";

        /// <summary>
        ///     The screen's lines without their numbers.
        /// </summary>
        public string[] Lines => Regex.Matches(Screen, @"^\d+\. (.*?)\r?$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

        public void Tap(string line, string text = null)
        {
            int number = Array.FindIndex(Lines, l => l.StartsWith(line)) + 1;
            Assert.True(number > 0, $"no line '{line}' on screen:\n{Screen}");
            Do($"{number} {text}".Trim());
        }

        public void Do(string line)
        {
            Host.Do(line);
            // Screen is read again after every command, so Lines and later taps see the page that
            // results.
            Screen = Host.Show();
        }

        /// <summary>
        /// The table name is pasted into the SQL as it is given.
        /// </summary>
        public int Count(string table)
        {
            using var db = new SQLiteConnection(DataFile);
            return db.ExecuteScalar<int>($"SELECT COUNT(*) FROM {table}");
        }
    }
}
