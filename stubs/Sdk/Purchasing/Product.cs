// Stand-in for UnityEngine.Purchasing.Product (Unity IAP).
namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Lacks Unity IAP's receipt and transactionID.
	/// </summary>
	public class Product
	{
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; }
		public bool availableToPurchase { get; }

		internal Product(ProductDefinition definition, ProductMetadata metadata, bool availableToPurchase)
		{
			this.definition = definition;
			this.metadata = metadata;
			this.availableToPurchase = availableToPurchase;
		}
	}
}
