// Stand-in for the Unity IAP enums ProductType, PurchaseProcessingResult, PurchaseFailureReason, InitializationFailureReason.
namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason
	{
		ExistingPurchasePending, ProductUnavailable, PaymentDeclined
	}

	public enum InitializationFailureReason { NoProductsAvailable }
}
