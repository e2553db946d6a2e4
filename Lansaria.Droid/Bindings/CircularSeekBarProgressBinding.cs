/*
 * Pushes a bound integer into a CircularSeekBar's progress, one way from the view model to the
 * view.
 */
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using ME.Tankery.Lib.Circularseekbar;

namespace Lansaria.Droid.Bindings
{
    public class CircularSeekBarProgressBinding : MvxTargetBinding<CircularSeekBar, int>
    {
        public CircularSeekBarProgressBinding(CircularSeekBar target) : base(target)
        {
        }
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        protected override void SetValue(int progress)
        {
            // The value is passed through unchanged; no clamping to the bar's range happens here.
            Target.Progress = progress;
        }
    }
}
