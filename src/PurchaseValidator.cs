using System;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using PlayFab;
using PlayFab.ClientModels;

public class PurchaseValidator : MonoBehaviour {
	public class JsonData { 
		public string orderId; 
		public string packageName; 
		public string productId; 
		public long purchaseTime; 
		public int purchaseState; 
		public string purchaseToken;
	}
 
	public class PayloadData { 
		public JsonData JsonData; 
		public string signature; 
		public string json; 

		public static PayloadData FromJson(string json) { 
			PayloadData data = JsonUtility.FromJson<PayloadData>(json); 
			data.JsonData = JsonUtility.FromJson<JsonData>(data.json); 
			return data; 
		} 
	}	
 
	public class GooglePurchase { 
		public PayloadData PayloadData; 
		public string Store; 
		public string TransactionID; 
		public string Payload; 
 
		public static GooglePurchase FromJson(string json) { 
			GooglePurchase purchase = JsonUtility.FromJson<GooglePurchase>(json); 
			purchase.PayloadData = PayloadData.FromJson(purchase.Payload); 
			return purchase; 
		} 
	}

	private static PurchaseValidator _instance;
	public bool forceTrueOnEditor;
	public string testID;

	public static PurchaseValidator Instance { get { return _instance; } }



	void Awake (){
		//Kill duplicate validators
		if(_instance == null){
			_instance = this;
		}

		if (_instance != this) {
			Destroy (gameObject);
		}
	}



	[ContextMenu("TEST VALIDATE")]
	public void TestValidate() {
		ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest()
		{
			FunctionName = "ValidateTransactions",
			FunctionParameter = new
			{
				transactionID = testID,
				amount = 199
			},
			GeneratePlayStreamEvent = true,
		};
		PlayFabClientAPI.ExecuteCloudScript(request, (ExecuteCloudScriptResult obj) => {
			Debug.Log(obj.FunctionResult.ToString());
		}, (PlayFabError obj) => {
			PurchaseValidator.ShowErrorAndQuit(obj.ErrorMessage);
		});
	}

	/// <summary>
	/// Validates whether a purchase is authentic.
	/// </summary>
	/// <param name="p">Purchased Item</param>
	/// <param name="buttonProductID">Corresponding item ID based on the clicked button</param>
	/// <param name="OnValidateCallback">Callback</param>
	public void ValidateProduct(Product p, string buttonProductID, Action<bool> OnValidateCallback) {
		Debug.Log("Validating by platform...");
		//Validate GooglePlay
#if UNITY_ANDROID
		
		try {
			Debug.Log("IAP: Validating...");
			var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
			Debug.Log("IAP: Done reading obfuscated platform secrets");
			Debug.Log("IAP: Validating receipt using platform secrets: " + p.receipt);
			IPurchaseReceipt[] result = validator.Validate(p.receipt);
			// For informational purposes, we list the receipt(s)
			Debug.Log("Receipt is valid. Contents:");
			foreach (IPurchaseReceipt receipt in result) {
				Debug.Log("Product ID: " + receipt.productID);
				Debug.Log("Purchase Date: " + receipt.purchaseDate);
				Debug.Log("Transaction ID: " + receipt.transactionID);

				var google = receipt as GooglePlayReceipt;
				if(google.productID == buttonProductID) {
					var purchase = GooglePurchase.FromJson(p.receipt);
					
					//Validate purchase to server
					PlayFab.PlayFabClientAPI.ValidateGooglePlayPurchase(new ValidateGooglePlayPurchaseRequest() {
						CurrencyCode = p.metadata.isoCurrencyCode,
						PurchasePrice = (uint?)(p.metadata.localizedPrice * 100),	//price in cents
						ReceiptJson = purchase.PayloadData.json,  //Required
						Signature = purchase.PayloadData.signature,   //Required
					}, (ValidateGooglePlayPurchaseResult obj) => {
						Debug.Log("Validation successful!");
						OnValidateCallback.Invoke(true);
					}, (PlayFabError obj) => {
						Debug.Log("Validation failed: " + obj.ErrorMessage);
						OnValidateCallback.Invoke(false);
					});
				} else {
					throw new IAPSecurityException("Invalid Google Receipt");
				}
			}
		}
		catch(IAPSecurityException reason) {
			Debug.LogWarning("IAP: " + reason);
			ShowErrorAndQuit("Security Exception: Fraudulent purchase detected.");
			OnValidateCallback.Invoke(false);
		}
#endif
	}

	public static void ShowErrorAndQuit(string message) {
		BusyScreen.Instance.Hide();
		GenericPromptManager.Instance.ShowGenericPromptMenu (new GenericPromptData(
			Google2u.PromptsDB.Instance.GetRow(Google2u.PromptsDB.rowIds.UhOh).GetStringDataByIndex(GameManager.language), message,
			null, null, PopUpColor.RED, ButtonOption.SINGLE, null));
		MenuEventManager.Instance.HideMenu("PurchaseMenu");
	}
}
