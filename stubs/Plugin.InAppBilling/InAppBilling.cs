// Stand-in for Plugin.InAppBilling. It answers unpaid: no purchase succeeds and nothing is owned,
// unless a test's own call to CrossInAppBilling.AllowPurchase lets the store sell one product.
using System.Collections.Concurrent;

namespace Plugin.InAppBilling
{
    public enum ItemType { InAppPurchase, Subscription }

    public enum PurchaseState { Purchased, Purchasing, Failed, Deferred, FreeTrial, PaymentPending }

    public enum PurchaseError { BillingUnavailable, PaymentInvalid, PaymentNotAllowed, AppStoreUnavailable }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string TransactionIdentifier { get; set; }
        public string ProductId { get; set; }
        public DateTime TransactionDateUtc { get; set; }
        public PurchaseState State { get; set; }
        public string PurchaseToken { get; set; }
        public string Payload { get; set; }
        internal ItemType ItemType { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error) : base("Purchase failed: " + error) => PurchaseError = error;

        public PurchaseError PurchaseError { get; }
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync();
        Task DisconnectAsync();
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null);
        Task<bool> FinalizePurchaseAsync(string transactionIdentifier);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
    }

    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new Store();

        static readonly ConcurrentDictionary<string, PurchaseState> allowed = new();

        /// <summary>Test hook: from now on a purchase of productId ends in the given state (the only way anything gets bought).</summary>
        public static void AllowPurchase(string productId, PurchaseState state = PurchaseState.Purchased) => allowed[productId] = state;

        sealed class Store : IInAppBilling
        {
            readonly List<InAppBillingPurchase> owned = new();
            bool connected;

            public Task<bool> ConnectAsync() => Task.FromResult(connected = true);

            public Task DisconnectAsync()
            {
                connected = false;
                return Task.CompletedTask;
            }

            public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null)
            {
                if (!connected)
                    throw new InAppBillingPurchaseException(PurchaseError.AppStoreUnavailable);
                if (!allowed.TryGetValue(productId, out var state))
                    throw new InAppBillingPurchaseException(PurchaseError.BillingUnavailable);
                var id = Guid.NewGuid().ToString("N");
                var purchase = new InAppBillingPurchase { Id = id, TransactionIdentifier = id, ProductId = productId, TransactionDateUtc = DateTime.UtcNow, State = state, PurchaseToken = Guid.NewGuid().ToString("N"), Payload = obfuscatedAccountId, ItemType = itemType };
                if (state is not PurchaseState.Failed)
                    lock (owned)
                        owned.Add(purchase);
                return Task.FromResult(purchase);
            }

            /// <summary>
            /// This only reports whether the purchase is owned, whereas the real plugin
            /// acknowledges or consumes it with the store.
            /// </summary>
            public Task<bool> FinalizePurchaseAsync(string transactionIdentifier)
            {
                lock (owned)
                    return Task.FromResult(owned.Any(p => p.TransactionIdentifier == transactionIdentifier));
            }

            public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
            {
                if (!connected)
                    throw new InAppBillingPurchaseException(PurchaseError.AppStoreUnavailable);
                lock (owned)
                    return Task.FromResult<IEnumerable<InAppBillingPurchase>>(owned.Where(p => p.ItemType == itemType).ToList());
            }
        }
    }
}
