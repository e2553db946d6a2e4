/*
 * Contract for checking whether the pro upgrade is owned and for buying it.
 */
using static Lansaria.Models.Enums;

namespace Lansaria.Services;

public interface IBillingService
{
    Task<bool> CheckIsProPurchased();
    Task<PurchaseResult> PurchasePro();
}
