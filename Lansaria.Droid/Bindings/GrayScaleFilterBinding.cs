/*
 * Greys out an ImageView while the bound flag is true and restores its normal look when the flag
 * is false, one way from the view model.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;

namespace Lansaria.Droid.Bindings
{
    public class GrayScaleFilterBinding : MvxTargetBinding<ImageView, bool>
    {
        public GrayScaleFilterBinding(ImageView target) : base(target)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        protected override void SetValue(bool value)
        {
            if (value)
            {
                ColorMatrix colorMatrix = new ColorMatrix();
                // A saturation of 0 removes all colour, so every pixel is drawn in grey.
                colorMatrix.SetSaturation(0);
                ColorMatrixColorFilter filter = new ColorMatrixColorFilter(colorMatrix);
                Target.SetColorFilter(filter);
                // An alpha of 128 out of 255 draws the image at about half opacity.
                Target.ImageAlpha = 128;
            }
            else
            {
                // Clears every colour filter on the view, including a tint set by another binding
                // on the same ImageView.
                Target.SetColorFilter(null);
                Target.ImageAlpha = 255;
            }
        }
    }
}
