// Stand-in for UnityEngine.Purchasing.ProductCollection (Unity IAP).
using System;

namespace UnityEngine.Purchasing
{
	public class ProductCollection
	{
		public Product[] all { get; }

		internal ProductCollection(Product[] products) { all = products; }

		// The product with that id or store-specific id, or null.
		public Product WithID(string id) => Array.Find(all, product => product.definition.id == id || product.definition.storeSpecificId == id);
	}
}
