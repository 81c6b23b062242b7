// Stand-in for UnityEngine.Purchasing.StandardPurchasingModule (Unity IAP). The store behind it takes no payment: every
// purchase is declined, unless a test asked with answerNextPurchasePaidForTest for the next one (one) to be paid.
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule : IPurchasingModule
	{
		static readonly StandardPurchasingModule s_instance = new StandardPurchasingModule();
		static bool s_nextPurchasePaid;

		StandardPurchasingModule() { }

		public static StandardPurchasingModule Instance() => s_instance;

		/// <summary>FOR TESTS ONLY: the next purchase is answered as paid, once. Neither the game nor the example calls this.</summary>
		public static void answerNextPurchasePaidForTest() { s_nextPurchasePaid = true; }

		// Whether this purchase is paid; a paid answer is used up by the purchase that takes it.
		internal static bool takePaidAnswer()
		{
			bool paid = s_nextPurchasePaid;
			s_nextPurchasePaid = false;
			return paid;
		}

		internal static void reset() { s_nextPurchasePaid = false; }
	}
}
