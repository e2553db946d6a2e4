/*
 * Parses a bound string as HTML into styled Android text, so markup such as bold tags renders in
 * the bound view.
 */
using Android.Text;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Lansaria.Droid.Converters
{
    public class FromHtmlValueConverter : MvxValueConverter<string>
    {
        protected override object Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return Html.FromHtml(value);
        }
    }
}
