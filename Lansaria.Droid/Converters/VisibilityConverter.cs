/*
 * Turns a bool into view visibility, and a converter parameter chooses how false is shown.
 */
using MvvmCross.Plugin.Visibility;
using MvvmCross.UI;
using System.Globalization;

namespace Lansaria.Droid.Converters
{
    public class VisibilityConverter : MvxBaseVisibilityValueConverter<bool>
    {
        protected override MvxVisibility Convert(bool value, object parameter, CultureInfo culture)
        {
            // With no parameter, false collapses the view; with "hidden", false keeps its space;
            // any other parameter collapses it even when true.
            if (parameter == null)
            {
                return value ? MvxVisibility.Visible : MvxVisibility.Collapsed;
            }
            else if (parameter.ToString() == "hidden")
            {
                return value ? MvxVisibility.Visible : MvxVisibility.Hidden;
            }
            return MvxVisibility.Collapsed;
        }
    }
}
