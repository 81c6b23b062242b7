/*
 * Wraps Unity IAP for the game. initialize registers every product id from the InApp table as a
 * consumable and starts asynchronous setup, and Unity answers through the IStoreListener methods
 * below. The controller and extension provider stored in OnInitialized mark readiness; purchase,
 * restore and price lookups start setup instead of acting when they are missing. Only one purchase
 * is tracked at a time, through m_isPurchasing and one stored callback that ProcessPurchase fires
 * and clears. Restoring works only on iPhone and macOS players, through the Apple extension.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using NLib;

public class InAppManager : MonoSingleton<InAppManager>, IStoreListener
{
	private System.Action m_callback;///<구매 컬백 

	private IStoreController m_storeController; // The Unity Purchasing system.
	private IExtensionProvider m_storeExtensionProvider; // Meta-data and extension point.
	/// <summary>
	/// Set while an Apple restore is in progress; a second RestorePurchases call during that time
	/// returns without calling its callback.
	/// </summary>
	private bool m_isRestoring;
	/// <summary>
	/// Set from the start of a purchase until ProcessPurchase, OnPurchaseFailed or a missing
	/// product clears it; while set, further purchase calls are ignored.
	/// </summary>
	private bool m_isPurchasing;

	public bool isRestoring { get { return m_isRestoring; } }
	public bool isPurchasing { get { return m_isPurchasing; } }

	public void initialize()
	{
		// Returns early only after OnInitialized has stored both references; a call while setup is
		// still pending starts setup again.
		if (isInitialized())
		{
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		var table = GameTableManager.instance.getTable<InAppTable>(eTable.InApp);
		var productIds = table.getAllProductIds();

		foreach(string productId in productIds)
		{
			Console.trace("IAP addProduct {0}", productId);
			builder.AddProduct(productId, ProductType.Consumable);
		}

		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class's instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}

	private bool isInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return m_storeController != null && m_storeExtensionProvider != null;
	}

	public void RestorePurchases(System.Action<bool> callback)
	{
		Console.trace("IAP restorePurchases");

		// If Purchasing has not yet been set up ...
		if (!isInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			initialize();

			// Reports false at once instead of waiting for setup to finish, so the caller must
			// retry later.
			if (callback != null)
			{
				callback(false);
			}
			return;
		}

		//Not connected network
		else if (!SystemHelper.isInternetReachable())
		{
			MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgNotConnectNetWork));
			if (callback != null)
			{
				callback.Invoke(false);
			}
			return;
		}

		//구매 복원 중 처리
		if (m_isRestoring)
		{
			return;
		}
		// Clears any pending purchase callback, so transactions restored through ProcessPurchase
		// don't fire a purchase callback.
		m_callback = null;
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
		{			
			// Begin the asynchronous process of restoring purchases.
			m_isRestoring = true;
			var apple = m_storeExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions((result) =>
			{				
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
				Console.trace("RestorePurchases continues : {0}", result);
				m_isRestoring = false;
				if (callback != null)
				{
					callback.Invoke(result);
				}
			});
		}
		// Otherwise ...
		else
		{
			// ... report the unsupported platform for restoring individual purchases.
			Console.trace("RestorePurchases fail, Not supported on this platform {0}", Application.platform);
			if (callback != null)
			{
				callback.Invoke(false);
			}
		}
	}	

	/// <summary>
	/// 컨트롤러가 초기화 성공시 콜백
	/// </summary>
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Console.trace("IAP OnInitialized");
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		m_storeController = controller;
		m_storeExtensionProvider = extensions;
	}

	/// <summary>
	/// productId의 언어에 맞는 제목, 가격을 받는다.
	/// </summary>
	public void getLocalizedInfo(string productId, out string title, out string price)
	{
		Console.trace("IAP getLocalizedInfo {0}", productId);
		title = string.Empty;
		price = string.Empty;
		// With no network and no setup, empty strings are returned; with network but no setup,
		// setup is started and the strings are still empty, so callers must ask again after
		// OnInitialized.
		if (!SystemHelper.isInternetReachable() && !isInitialized())
		{
			return;
		}
		//인터넷이 연결되어 있고 초기화가안되었으면 초기화 시도!
		else if(SystemHelper.isInternetReachable() && !isInitialized())
		{
			initialize();
			return;
		}
		// Matches by product id; if nothing matches, title and price stay empty.
		foreach (var product in m_storeController.products.all)
		{
			if(string.Equals(product.definition.id, productId))
			{
				title = product.metadata.localizedTitle;
				price = product.metadata.localizedPriceString;
				break;
			}
		}
	}

	/// <summary>
	/// 컨트롤러가 초기화 실패시 콜백
	/// </summary>
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Console.trace("IAP OnInitializeFailed {0}", error);
		m_isPurchasing = false;
	}


	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		Console.trace("IAP OnPurchaseFailed {0}, resion {1}", i.definition.storeSpecificId, p);
		m_isPurchasing = false;
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		string id = e.purchasedProduct.definition.id;
		// 콜백
		if (m_callback != null)
		{
			m_callback();
		}
		m_callback = null;
		m_isPurchasing = false;
		// Complete tells Unity IAP the consumable transaction is finished, so it isn't delivered
		// to ProcessPurchase again.
		return PurchaseProcessingResult.Complete;
	}

	public void purchase(string productId, System.Action callback)
	{
		//초기화 확인 
		if (!isInitialized())
		{
			initialize();
			return;
		}
		//Not connected network
		else if (!SystemHelper.isInternetReachable())
		{
			MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgNotConnectNetWork));
			return;
		}		
		//구매 중 처리
		if (m_isPurchasing)
		{
			return;
		}
		m_isPurchasing = true;

		var product = m_storeController.products.WithID(productId);

		// If the look up found a product for this device's store and that product is ready to be sold ... 
		m_callback = callback;
		if (product != null && product.availableToPurchase)
		{
			// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
			m_storeController.InitiatePurchase(product);
		}		
		// Otherwise ...
		else
		{
			Console.trace("IAP store failed buy {0}", productId);
			// Only the flag is reset here; the caller gets no callback for this failure.
			m_isPurchasing = false;
		}
	}
}
