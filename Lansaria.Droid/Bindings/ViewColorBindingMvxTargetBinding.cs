using Android.Graphics;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace Lansaria.Droid.Bindings
{
    /// <summary>
    /// Sets a view's background colour from a bound colour string, one way from the view model to
    /// the view.
    /// </summary>
    public class ViewColorBindingMvxTargetBinding : MvxTargetBinding<View, string>
    {
        public ViewColorBindingMvxTargetBinding(View target) : base(target)
        {
        }
        public override MvxBindingMode DefaultMode =>
            MvxBindingMode.OneWay;
        protected override void SetValue(string value)
        {
            // A null or empty string leaves the current background in place.
            if (!string.IsNullOrEmpty(value))
            {
                // ParseColor accepts "#RRGGBB", "#AARRGGBB" or a named colour; any other string
                // throws IllegalArgumentException.
                Target.SetBackgroundColor(Color.ParseColor(value));
            }
        }
    }
}
