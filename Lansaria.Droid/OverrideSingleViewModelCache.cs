/*
 * Holds at most one view model between saving and restoring an activity's state. Cache stores the
 * view model and writes a fresh key into the bundle. GetAndClear always empties the slot and
 * returns the view model only if the bundle carries the key from the latest Cache call, so a stale
 * or missing bundle yields null.
 */
using System;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Android.OS;

namespace Lansaria.Droid;

[MvvmCross.Preserve(AllMembers = true)]
public class OverrideSingleViewModelCache : IMvxSingleViewModelCache
{
    private const string BundleCacheKey = "__mvxVMCacheKey";

    private string _currentCacheKey;

    private IMvxViewModel _viewModel;

    #region Public Methods and Operators

    public void Cache(
        IMvxViewModel toCache,
        Bundle bundle)
    {
        if (toCache == null)
        {
            return;
        }

        _currentCacheKey = Guid.NewGuid().ToString();
        _viewModel = toCache;

        bundle.PutString(BundleCacheKey, _currentCacheKey);
    }

    public IMvxViewModel GetAndClear(
        Bundle bundle)
    {
        var cached = _viewModel;
        // The slot is cleared before the key check, so even a mismatched call discards the cached
        // view model.
        _viewModel = null;

        var storedCacheKey = bundle?.GetString(BundleCacheKey);

        if (storedCacheKey != null && storedCacheKey == _currentCacheKey && cached != null)
        {
            return cached;
        }

        return null;
    }

    #endregion
}
