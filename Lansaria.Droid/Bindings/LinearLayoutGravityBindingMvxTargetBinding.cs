/*
 * Sets a LinearLayout's horizontal gravity from a one-way bound string code.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace Lansaria.Droid.Bindings
{
    public class LinearLayoutGravityBindingMvxTargetBinding : MvxTargetBinding<LinearLayout, string>
    {
        public LinearLayoutGravityBindingMvxTargetBinding(LinearLayout target) : base(target)
        {
        }
        public override MvxBindingMode DefaultMode =>
            MvxBindingMode.OneWay;
        protected override void SetValue(string value)
        {
            // A null or empty value leaves the current gravity unchanged.
            if (!string.IsNullOrEmpty(value))
            {
                // Only the exact string "R" aligns right. Any other non-empty value, such as "L"
                // or lowercase "r", aligns left.
                Target.SetHorizontalGravity(value == "R" ? GravityFlags.Right : GravityFlags.Left);
            }
        }
    }
}
