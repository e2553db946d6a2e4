/*
 * Pushes a bound Color into a CardView's card background as a one-way MvvmCross target binding, so
 * values flow only from the view model to the view.
 */
using Android.Graphics;
using AndroidX.CardView.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace Lansaria.Droid.Bindings
{
    public class CardViewBackgroundColorBinding : MvxTargetBinding<CardView, Color>
    {
        public CardViewBackgroundColorBinding(CardView target) : base(target)
        {
        }
        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        protected override void SetValue(Color color)
        {
            // Casting the Color to int gives the packed ARGB value that SetCardBackgroundColor
            // expects.
            Target.SetCardBackgroundColor((int)color);
        }
    }
}
