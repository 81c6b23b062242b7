// Stand-in for UnityEngine.Purchasing.ConfigurationBuilder (Unity IAP): the products to ask the store for.
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
	public class ConfigurationBuilder
	{
		readonly List<ProductDefinition> m_products = new List<ProductDefinition>();

		ConfigurationBuilder() { }

		public IEnumerable<ProductDefinition> products => m_products;

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

		// A product id added twice is kept once.
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			if (!m_products.Exists(product => product.id == id)) m_products.Add(new ProductDefinition(id, id, type));
			return this;
		}
	}
}
