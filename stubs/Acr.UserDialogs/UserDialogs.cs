// Plain stand-in of the Acr.UserDialogs loading dialog (not served here): there is no screen to
// show a loader on, so showing and hiding it do nothing.
namespace Acr.UserDialogs;

public interface IUserDialogs
{
    IDisposable Loading(string title = null);
    void HideLoading();
}

public class UserDialogs : IUserDialogs
{
    public static IUserDialogs Instance { get; } = new UserDialogs();

    public static void Init(object application)
    {
    }

    public IDisposable Loading(string title = null) => new LoadingDialog(this);

    public void HideLoading()
    {
    }

    private sealed class LoadingDialog(UserDialogs dialogs) : IDisposable
    {
        public void Dispose() => dialogs.HideLoading();
    }
}
