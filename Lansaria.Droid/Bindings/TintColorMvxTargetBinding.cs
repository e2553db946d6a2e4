/*
 * Tints an ImageView with a bound Color, one way from the view model to the view.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace Lansaria.Droid.Bindings
{
    public class TintColorMvxTargetBinding : MvxTargetBinding<ImageView, Color>
    {
        public TintColorMvxTargetBinding(ImageView target) : base(target)
        {
        }
        public override MvxBindingMode DefaultMode =>
            MvxBindingMode.OneWay;
        protected override void SetValue(Color value)
        {
            // Setting a colour filter from a single colour uses the SRC_ATOP blend mode, which
            // recolours the opaque pixels and keeps their alpha.
            Target.SetColorFilter(value);
        }
    }
}
