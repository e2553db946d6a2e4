/*
 * Static helpers for Android presentation details, all resolved from the current context or
 * settings. They pick the day or night theme from SettingsService.IsNightMode and size an adaptive
 * banner ad to the screen width. They also tint drawables through whichever color-filter API the
 * running SDK supports and expose a fixed red-to-green color scale.
 */
using Android.Content;
using Android.Gms.Ads;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Lansaria.Services;

namespace Lansaria.Droid;

using System.Collections.Generic;

public class AndroidHelper
{
    #region Public Properties

    /// <summary>
    /// A new list is built on every access, so callers may change their copy freely. The 33 entries
    /// raise green from 00 to FF in steps of 10 hex, reaching yellow, then lower red back to 00,
    /// ending at pure green.
    /// </summary>
    public static List<string> ProgressColors =>
        new()
        {
            "#FF0000",
            "#FF1000",
            "#FF2000",
            "#FF3000",
            "#FF4000",
            "#FF5000",
            "#FF6000",
            "#FF7000",
            "#FF8000",
            "#FF9000",
            "#FFA000",
            "#FFB000",
            "#FFC000",
            "#FFD000",
            "#FFE000",
            "#FFF000",
            "#FFFF00",
            "#F0FF00",
            "#E0FF00",
            "#D0FF00",
            "#C0FF00",
            "#B0FF00",
            "#A0FF00",
            "#90FF00",
            "#80FF00",
            "#70FF00",
            "#60FF00",
            "#50FF00",
            "#40FF00",
            "#30FF00",
            "#20FF00",
            "#10FF00",
            "#00FF00"
        };

    #endregion

    #region Public Methods and Operators

    public static int GetCurrentTheme()
    {
        // Day mode is the default branch. Only a true IsNightMode selects the night style.
        if (!SettingsService.IsNightMode)
        {
            return Resource.Style.Theme_laba;
        }

        return Resource.Style.Theme_laba_night;
    }

    public static AdSize GetAdSize(Context context)
    {
        var displayMetrics = context.Resources.DisplayMetrics;
        var width = displayMetrics.WidthPixels;
        var density = displayMetrics.Density;
        // Adaptive banners take a width in dp, so the pixel width is divided by density and
        // truncated: 1080 px at density 2.75 gives 392 dp.
        var adWidth = (int)(width / density);
        return AdSize.GetCurrentOrientationAnchoredAdaptiveBannerAdSize(
            context: context,
            width: adWidth);
    }

    public static void SetColorFilter(Drawable? drawable, Color color)
    {
        // BlendModeColorFilter exists only from API 29 (Q). Older devices use the PorterDuff
        // overload with the equivalent SrcAtop mode, and a null drawable is skipped on both paths.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
        {
            drawable?.SetColorFilter(
                new BlendModeColorFilter(
                    color: color,
                    mode: BlendMode.SrcAtop));
        }
        else
        {
            drawable?.SetColorFilter(
                color: color,
                mode: PorterDuff.Mode.SrcAtop);
        }
    }

    public static void SetTheme(Context? context)
    {
        var theme = GetCurrentTheme();
        // A zero resource id is skipped, which leaves the context's current theme in place.
        if (theme != 0)
        {
            context.SetTheme(theme);
        }
    }

    #endregion
}
