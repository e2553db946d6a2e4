/*
 * Wraps the cross-platform in-app billing plugin to answer whether the single "pro" product is
 * owned and to buy it. Both public methods delegate to private helpers, and each helper opens its
 * own billing connection, works inside try/finally and disconnects before returning. Purchase
 * failures are turned from the plugin's error codes into the app's PurchaseResult values, while
 * ownership checks turn every failure into false. Exceptions thrown inside the try blocks are
 * logged, not rethrown.
 */
using Microsoft.Extensions.Logging;
using Plugin.InAppBilling;
using MvvmCross;
using static Lansaria.Models.Enums;

namespace Lansaria.Services;

public class BillingService : IBillingService
{
    private readonly ILogger _logger;
    /// <summary>
    /// Product identifier shared by the ownership check and the purchase flow, so both always refer
    /// to the same item.
    /// </summary>
    private readonly string PRODUCT_ID_PRO = "pro";

    public BillingService()
    {
        // The logger factory comes from the MvvmCross container, so the container must be set up
        // before this service is constructed; the logger category is the runtime type name.
        var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
        _logger = loggerFactory.CreateLogger(GetType().Name);
    }

    public async Task<bool> CheckIsProPurchased()
    {
        return await CheckIsPurchased(PRODUCT_ID_PRO);
    }

    public async Task<PurchaseResult> PurchasePro()
    {
        return await PurchaseItem(PRODUCT_ID_PRO);
    }

    private async Task<bool> CheckIsPurchased(string productId)
    {
        // Without billing support this returns false before connecting, so the finally block's
        // disconnect never runs on this path.
        if (!CrossInAppBilling.IsSupported)
            return false;

        try
        {
            var billing = CrossInAppBilling.Current;
            var connected = await billing.ConnectAsync();

            // A failed connection reports not owned; the finally block still calls
            // DisconnectAsync.
            if (!connected)
                return false;

            // check purchases
            await billing.GetPurchasesHistoryAsync(ItemType.InAppPurchase);
            var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);
            // Owned means some returned in-app purchase has a ProductId exactly equal to the
            // requested id; a null purchase list counts as not owned.
            return purchases?.Any(p => p.ProductId == productId) ?? false;
        }
        catch (Exception e)
        {
            _logger.LogError(e, ""); }
        finally
        {
            // Runs after the early return, the normal return and any caught exception, so every
            // check that got past the support test leaves the connection closed.
            await CrossInAppBilling.Current.DisconnectAsync();
        }

        // Reached only when an exception was caught and logged.
        return false;
    }

    private async Task<PurchaseResult> PurchaseItem(string productId)
    {
        // Starts as GeneralError, so any path that sets nothing more specific reports a general
        // error. Examples are a null purchase or a state other than Purchased.
        var purchaseResult = PurchaseResult.GeneralError;
        var billing = CrossInAppBilling.Current;
        try
        {
            var connected = await billing.ConnectAsync();

            if (!connected)
                return PurchaseResult.ServiceUnavailable;

            var purchase = await billing.PurchaseAsync(productId, ItemType.InAppPurchase);

            if (purchase != null && purchase.State == PurchaseState.Purchased)
            {
                var isSuccessful = false;
                if (purchase.IsAcknowledged == false)
                {
                    // Finalizing returns pairs of transaction id and success flag; the pair for
                    // this purchase's transaction decides success. If no pair matches, First
                    // throws, and the general catch leaves the result at GeneralError.
                    var attemptResults = (await billing
                            .FinalizePurchaseAsync(purchase.TransactionIdentifier)
                            .ConfigureAwait(false))
                        .ToList();
                    isSuccessful = attemptResults.First(x => x.Item1 == purchase.TransactionIdentifier).Item2;

                    if (isSuccessful == false)
                    {
                        // One retry after a one-second pause; here Any treats a missing pair as a
                        // failure instead of throwing.
                        await Task.Delay(1000).ConfigureAwait(false);

                        attemptResults = (await billing
                            .FinalizePurchaseAsync(purchase.TransactionIdentifier)
                            .ConfigureAwait(false)).ToList();
                        isSuccessful = attemptResults.Any(x => x.Item1 == purchase.TransactionIdentifier && x.Item2);
                    }
                }

                // Example: both finalize attempts report false, so the result is GeneralError even
                // though the store said Purchased.
                purchaseResult = isSuccessful
                    ? PurchaseResult.Purchased
                    : PurchaseResult.GeneralError;
            }
        }
        catch (InAppBillingPurchaseException e)
        {
            _logger.LogError(e, "");
            // Each plugin error that has a matching app value is mapped one to one; any other
            // error code becomes GeneralError.
            switch (e.PurchaseError)
            {
                case PurchaseError.BillingUnavailable:
                    purchaseResult = PurchaseResult.BillingUnavailable;
                    break;
                case PurchaseError.UserCancelled:
                    purchaseResult = PurchaseResult.UserCancelled;
                    break;
                case PurchaseError.AppStoreUnavailable:
                    purchaseResult = PurchaseResult.AppStoreUnavailable;
                    break;
                case PurchaseError.PaymentNotAllowed:
                    purchaseResult = PurchaseResult.PaymentNotAllowed;
                    break;
                case PurchaseError.PaymentInvalid:
                    purchaseResult = PurchaseResult.PaymentInvalid;
                    break;
                case PurchaseError.ServiceUnavailable:
                    purchaseResult = PurchaseResult.ServiceUnavailable;
                    break;
                case PurchaseError.AlreadyOwned:
                    purchaseResult = PurchaseResult.AlreadyOwned;
                    break;
                default:
                    purchaseResult = PurchaseResult.GeneralError;
                    break;
            }
        }
        catch (Exception e)
        {
            // Any other exception keeps the initial GeneralError.
            _logger.LogError(e, "");
        }
        finally
        {
            // Runs on every path once the billing instance is taken, including the early
            // ServiceUnavailable return.
            await billing.DisconnectAsync();
        }

        return purchaseResult;
    }
}
