/*
 * Formats a bound amount with the binding culture's currency format, for example 12.5 as $12.50 in
 * en-US. A null value gives an empty string, and binding back is refused.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MoneyFox.Converter
{
    /// <summary>
    ///     Shows an amount as currency text.
    /// </summary>
    public class AmountFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => string.Format(culture, "{0:C}", value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
