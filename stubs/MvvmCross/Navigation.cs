// Replacement of MvvmCross's navigation service (MvvmCross isn't served here). It builds the view
// model through the IoC container, prepares and initializes it, and hands it to the presenter
// that the host registers, which plays the view.
using MvvmCross.Navigation.EventArguments;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        event EventHandler<IMvxNavigateEventArgs> WillNavigate;

        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;

        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;

        Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        public MvxNavigationService()
        {
        }

        /// <summary>
        /// The arguments are never kept: view models come from Mvx.IoCProvider and views from the
        /// registered IMvxViewPresenter. MvvmCross's service works through the loader and
        /// dispatcher it is given.
        /// </summary>
        public MvxNavigationService(IMvxViewModelLoader viewModelLoader, MvvmCross.Views.IMvxViewDispatcher viewDispatcher, MvvmCross.IoC.IMvxIoCProvider iocProvider)
        {
        }

        public event EventHandler<IMvxNavigateEventArgs> WillNavigate;

        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            var viewModel = (TViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));
            viewModel.Prepare();
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            var viewModel = (TViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));
            viewModel.Prepare();
            viewModel.Prepare(param);
            return Show(viewModel, presentationBundle);
        }

        public Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default) =>
            Mvx.IoCProvider.Resolve<IMvxViewPresenter>().Close(viewModel);

        private async Task<bool> Show(IMvxViewModel viewModel, IMvxBundle presentationBundle)
        {
            await viewModel.Initialize();
            WillNavigate?.Invoke(this, new MvxNavigateEventArgs(viewModel));
            return await Mvx.IoCProvider.Resolve<IMvxViewPresenter>().Show(viewModel, presentationBundle);
        }
    }
}

namespace MvvmCross.Navigation.EventArguments
{
    public interface IMvxNavigateEventArgs
    {
        IMvxViewModel ViewModel { get; }
    }

    public class MvxNavigateEventArgs(IMvxViewModel viewModel) : EventArgs, IMvxNavigateEventArgs
    {
        public IMvxViewModel ViewModel { get; } = viewModel;
    }
}

namespace MvvmCross.Presenters
{
    /// <summary>
    /// Plays the views: the host registers one, which shows a view model and closes it again.
    /// </summary>
    public interface IMvxViewPresenter
    {
        Task<bool> Show(IMvxViewModel viewModel, IMvxBundle presentationBundle);
        Task<bool> Close(IMvxViewModel viewModel);
    }
}
