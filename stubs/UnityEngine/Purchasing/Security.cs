// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security): no receipt here is ever valid.
using System;

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string productID { get; set; }
        public DateTime purchaseDate { get; set; }
        public string transactionID { get; set; }
    }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException() { }
        public IAPSecurityException(string message) : base(message) { }
    }

    public class CrossPlatformValidator
    {
        /// <summary>
        /// The keys and bundle id are ignored, whereas Unity IAP's validator checks receipts
        /// against them.
        /// </summary>
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            throw new IAPSecurityException("Receipt is not valid");
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    // Unity IAP's generated key classes: there are no store keys here.
    public static class GooglePlayTangle { public static byte[] Data() { return new byte[0]; } }
    public static class AppleTangle { public static byte[] Data() { return new byte[0]; } }
}
