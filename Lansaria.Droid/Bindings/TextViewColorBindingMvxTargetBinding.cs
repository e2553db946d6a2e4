/*
 * Sets a TextView's text colour from a bound Color, one way from the view model to the view.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace Lansaria.Droid.Bindings
{
    public class TextViewColorBindingMvxTargetBinding : MvxTargetBinding<TextView, Color>
    {
        public TextViewColorBindingMvxTargetBinding(TextView target) : base(target)
        {
        }
        public override MvxBindingMode DefaultMode =>
            MvxBindingMode.OneWay;
        protected override void SetValue(Color value)
        {
            // Replaces the whole colour state, so pressed and disabled colours from the layout no
            // longer apply.
            Target.SetTextColor(value);
        }
    }
}
