// Stand-in for UnityEngine.Purchasing.Extension.IPurchasingModule (Unity IAP): a store module handed to ConfigurationBuilder.
namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule { }
}
