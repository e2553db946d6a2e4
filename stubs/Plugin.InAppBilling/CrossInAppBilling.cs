// Billing stand-in (the store can't be had here). It answers unpaid: no purchase is owned and a
// purchase ends in PurchaseError.BillingUnavailable. Only a test's own call to AddOwnedProduct
// makes a product owned.
namespace Plugin.InAppBilling;

public enum ItemType
{
    InAppPurchase,
}

public enum PurchaseState
{
    Purchased,
}

public enum PurchaseError
{
    BillingUnavailable,
    UserCancelled,
    AppStoreUnavailable,
    PaymentNotAllowed,
    PaymentInvalid,
    ServiceUnavailable,
    AlreadyOwned,
}

public class InAppBillingPurchase
{
    public string ProductId { get; set; }
    public PurchaseState State { get; set; }
    public bool? IsAcknowledged { get; set; }
    public string TransactionIdentifier { get; set; }
}

public class InAppBillingPurchaseException(PurchaseError error) : Exception(error.ToString())
{
    public PurchaseError PurchaseError { get; } = error;
}

public interface IInAppBilling
{
    Task<bool> ConnectAsync();
    Task DisconnectAsync();
    Task<IEnumerable<InAppBillingPurchase>> GetPurchasesHistoryAsync(ItemType itemType);
    Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
    Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType);
    Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier);
}

public class InAppBillingStandIn : IInAppBilling
{
    private readonly List<InAppBillingPurchase> _owned = new();

    public void AddOwnedProduct(string productId) =>
        _owned.Add(new InAppBillingPurchase { ProductId = productId, State = PurchaseState.Purchased, IsAcknowledged = true, TransactionIdentifier = Guid.NewGuid().ToString() });

    public Task<bool> ConnectAsync() => Task.FromResult(true);

    public Task DisconnectAsync() => Task.CompletedTask;

    public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesHistoryAsync(ItemType itemType) => GetPurchasesAsync(itemType);

    public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType) => Task.FromResult<IEnumerable<InAppBillingPurchase>>(_owned.ToList());

    /// <summary>
    /// This throws at the call itself, not in a returned task, and for every product; the plugin
    /// reports its failures through the task it returns.
    /// </summary>
    public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType) =>
        throw new InAppBillingPurchaseException(PurchaseError.BillingUnavailable);

    public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier) =>
        Task.FromResult(transactionIdentifier.Select(x => (x, false)));
}

public static class CrossInAppBilling
{
    /// <summary>
    /// Always true in this stub, while the plugin gives false on platforms without billing.
    /// </summary>
    public static bool IsSupported => true;

    public static IInAppBilling Current { get; set; } = new InAppBillingStandIn();
}
