/*
 * Base classes for MvvmCross fragments. OnCreateView inflates the layout named by FragmentId
 * through the binding inflater and binds CheeseBind fields to it; OnDestroyView resets those
 * bindings. The generic subclass adds a typed ViewModel over the untyped base one.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CheeseBind;
using Lansaria.Core.ViewModel;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;

namespace Lansaria.Droid.Views
{
    public abstract class BaseFragment : MvxFragment
    {
        protected abstract int FragmentId { get; }

        public BaseViewModel BaseViewModel { get => ViewModel as BaseViewModel; }

        public string TAG => GetType().Name;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate attaches MvvmCross bindings. The null parent leaves the view
            // unattached, so the returned view is added by the fragment machinery.
            View view = this.BindingInflate(FragmentId, null);
            Cheeseknife.Bind(this, view);
            return view;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Clears the bound view fields, because the fragment object can outlive its view.
            Cheeseknife.Reset(this);
        }

        protected void OptimizeRecyclerView(RecyclerView recyclerView)
        {
            recyclerView.HasFixedSize = true;
            recyclerView.SetItemViewCacheSize(20);
        }
    }

    public abstract class BaseFragment<TViewModel> : BaseFragment
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            // A direct cast, so a view model of another type throws InvalidCastException, whereas
            // BaseViewModel's as-cast yields null.
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
