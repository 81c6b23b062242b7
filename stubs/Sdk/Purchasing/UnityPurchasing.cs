// Stand-in for UnityEngine.Purchasing.UnityPurchasing (Unity IAP): the listener hears of the initialization on a later frame.
namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var controller = new StoreController(listener, builder.products);
			SdkHost.post(() => {
				if (controller.products.all.Length == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				else listener.OnInitialized(controller, controller);
			});
		}
	}
}
