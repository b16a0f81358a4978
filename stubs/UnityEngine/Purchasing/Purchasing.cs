// Stand-in for Unity IAP (UnityEngine.Purchasing): products and failure reasons; the store answers unpaid.
namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid,
        UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown
    }

    public class ProductDefinition
    {
        public string id;
        public ProductDefinition(string id) { this.id = id; }
    }

    public class ProductMetadata
    {
        /// <summary>
        /// Every product here reports USD 0.99, whereas in Unity IAP the metadata comes from the
        /// store's product listing.
        /// </summary>
        public string isoCurrencyCode = "USD";
        public decimal localizedPrice = 0.99m;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata = new ProductMetadata();
        public string receipt;
        public string transactionID;

        public Product(string id)
        {
            definition = new ProductDefinition(id);
        }
    }
}
