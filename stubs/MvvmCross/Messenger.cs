// Replacement of the MvvmCross messenger plugin (MvvmCross isn't served here). A weak subscription
// lives as long as its token is held; a strong one until it is unsubscribed.
namespace MvvmCross.Plugin.Messenger;

public abstract class MvxMessage(object sender)
{
    public object Sender { get; } = sender;
}

public enum MvxReference
{
    Weak,
    Strong,
}

public sealed class MvxSubscriptionToken
{
    internal MvxSubscriptionToken(Delegate action)
    {
        Action = action;
    }

    /// <summary>
    /// Keeps a weak subscription's action alive while the token is held.
    /// </summary>
    internal Delegate Action { get; }

    internal Guid Id { get; } = Guid.NewGuid();
}

public interface IMvxMessenger
{
    MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak) where TMessage : MvxMessage;
    void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage;
    void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
}

public class MvxMessengerHub : IMvxMessenger
{
    private readonly List<(Type MessageType, Guid Id, WeakReference<Delegate> Weak, Delegate Strong)> _subscriptions = new();

    public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak) where TMessage : MvxMessage
    {
        var token = new MvxSubscriptionToken(deliveryAction);
        lock (_subscriptions)
            _subscriptions.Add(reference == MvxReference.Strong
                ? (typeof(TMessage), token.Id, null, deliveryAction)
                : (typeof(TMessage), token.Id, new WeakReference<Delegate>(deliveryAction), null));

        return token;
    }

    public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage
    {
        lock (_subscriptions)
            _subscriptions.RemoveAll(x => x.Id == subscriptionToken.Id);
    }

    /// <summary>
    /// Delivers on the publishing thread to every live subscriber of TMessage.
    /// </summary>
    public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
    {
        var actions = new List<Action<TMessage>>();
        lock (_subscriptions)
        {
            _subscriptions.RemoveAll(x => x.Weak is not null && !x.Weak.TryGetTarget(out _));
            foreach (var subscription in _subscriptions.Where(x => x.MessageType == typeof(TMessage)))
                if (subscription.Strong is not null)
                    actions.Add((Action<TMessage>)subscription.Strong);
                else if (subscription.Weak.TryGetTarget(out var action))
                    actions.Add((Action<TMessage>)action);
        }

        foreach (var action in actions)
            action(message);
    }
}

/// <summary>
/// The messenger plugin: loading it registers the messenger hub.
/// </summary>
public class Plugin : MvvmCross.Plugin.IMvxPlugin
{
    public void Load() => Mvx.IoCProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
}
