/*
 * Maps a drawable resource name from the view model to its Android resource id, looked up at
 * runtime in the current activity's package.
 */
using Android.Content;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.Converters;
using System;
using System.Globalization;

namespace Lansaria.Droid.Converters
{
    public class StringToIntValueConverter : MvxValueConverter<string, int>
    {
        protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or empty name gives 0, the same value GetIdentifier returns when no drawable
            // has that name.
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            return Platform.CurrentActivity.Resources.GetIdentifier(value, "drawable", Platform.CurrentActivity.PackageName);
        }
    }
}
