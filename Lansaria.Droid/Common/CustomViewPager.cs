/*
 * A ViewPager whose swiping can be switched off. While IsEnabled is false it neither handles nor
 * intercepts touches, so gestures reach child views and pages change only through code.
 */
using Android.Content;
using Android.Views;
using Android.Util;

namespace Lansaria.Droid.Common
{
    public class CustomViewPager : AndroidX.ViewPager.Widget.ViewPager
    {
        public bool IsEnabled { get; set; }
        public CustomViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            IsEnabled = true;
        }
        public override bool OnTouchEvent(MotionEvent? e)
        {
            // The && short-circuits, so the base pager sees no touch events at all while paging is
            // disabled.
            return IsEnabled && base.OnTouchEvent(e);
        }
        public override bool OnInterceptTouchEvent(MotionEvent? ev)
        {
            return IsEnabled && base.OnInterceptTouchEvent(ev);
        }
        public void SetPagingEnabled(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }
    }
}
