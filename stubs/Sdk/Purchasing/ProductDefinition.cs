// Stand-in for UnityEngine.Purchasing.ProductDefinition (Unity IAP).
namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Lacks Unity IAP's enabled flag and payouts.
	/// </summary>
	public class ProductDefinition
	{
		public string id { get; }
		public string storeSpecificId { get; }
		public ProductType type { get; }

		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}
	}
}
