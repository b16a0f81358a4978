// Stand-in for Unity IAP's IAPButton: clicking its Button buys productId; every purchase fails with PaymentDeclined on the next frame.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
    public class IAPButton : MonoBehaviour
    {
        /// <summary>For tests only: purchases complete (with a receipt-less product) instead of failing. Off by default.</summary>
        public static bool TestPaid;

        public class OnPurchaseCompletedEvent : UnityEvent<Product> { }

        /// <summary>
        /// This is a plain listener list, not a UnityEvent as in Unity IAP, so it has no
        /// RemoveAllListeners and no listeners set in the inspector.
        /// </summary>
        public class OnPurchaseFailedEvent
        {
            readonly List<UnityAction<Product, PurchaseFailureReason>> listeners = new List<UnityAction<Product, PurchaseFailureReason>>();
            public void AddListener(UnityAction<Product, PurchaseFailureReason> call) { listeners.Add(call); }
            public void RemoveListener(UnityAction<Product, PurchaseFailureReason> call) { listeners.Remove(call); }
            public void Invoke(Product product, PurchaseFailureReason reason) { foreach (var a in listeners.ToArray()) a(product, reason); }
        }

        public string productId;
        public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
        public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        void Start()
        {
            Button button = GetComponent<Button>();
            if (button) button.onClick.AddListener(PurchaseProduct);
        }

        public void PurchaseProduct()
        {
            Product product = new Product(productId);
            Host.Log("IAP: purchase " + productId + (TestPaid ? " paid" : " declined"));
            Host.Defer(() =>
            {
                if (TestPaid) onPurchaseComplete.Invoke(product);
                else onPurchaseFailed.Invoke(product, PurchaseFailureReason.PaymentDeclined);
            });
        }
    }
}
