// Stand-in for Unity IAP's store controller, with the metadata of Unity IAP's own fake store. Every purchase is answered unpaid
// (PaymentDeclined) on a later frame, unless a test asked StandardPurchasingModule for a paid answer; a restore finds nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	internal class StoreController : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener m_listener;
		Product m_pending;

		public ProductCollection products { get; }

		internal StoreController(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
		{
			m_listener = listener;
			var all = new List<Product>();
			foreach (var definition in definitions)
				all.Add(new Product(definition, new ProductMetadata("$0.01", "Fake title for " + definition.id, "Fake description", "USD", 0.01m), true));
			products = new ProductCollection(all.ToArray());
		}

		public void InitiatePurchase(Product product)
		{
			if (product == null) return;
			if (m_pending != null) { m_listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending); return; }
			if (!product.availableToPurchase || products.WithID(product.definition.id) == null)
			{
				m_listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				return;
			}

			m_pending = product;
			bool paid = StandardPurchasingModule.takePaidAnswer();
			SdkHost.post(() => {
				m_pending = null;
				if (paid) m_listener.ProcessPurchase(new PurchaseEventArgs(product));
				else m_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			});
		}

		public T GetExtension<T>() where T : IStoreExtension => this is T extension ? extension : default(T);

		public void RestoreTransactions(Action<bool> callback) => SdkHost.post(() => callback?.Invoke(true));
	}
}
