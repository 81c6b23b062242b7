// Stand-in for UnityEngine.Purchasing.IExtensionProvider and IStoreExtension (Unity IAP).
namespace UnityEngine.Purchasing
{
	public interface IStoreExtension
	{
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}
}
