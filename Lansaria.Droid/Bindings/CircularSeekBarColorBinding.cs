/*
 * Pushes a bound Color into a CircularSeekBar's progress arc, one way from the view model to the
 * view.
 */
using Android.Graphics;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using ME.Tankery.Lib.Circularseekbar;

namespace Lansaria.Droid.Bindings
{
    public class CircularSeekBarColorBinding : MvxTargetBinding<CircularSeekBar, Color>
    {
        public CircularSeekBarColorBinding(CircularSeekBar target) : base(target)
        {
        }
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        protected override void SetValue(Color color)
        {
            // The seek bar property takes a packed ARGB int, so the Color is cast before it is
            // assigned.
            Target.CircleProgressColor = (int)color;
        }
    }
}
