/*
 * Opens each game window by its resource path and refuses to open a second window whose file-name
 * key is already shown. Each public opener either adjusts the display flags on the caller's create
 * data or builds fresh create data for toasts and fixed windows. It then hands the data to
 * tryOpenWindow, which fills in the previous window and calls the base manager's openWindow.
 * Windows are looked up by the last path segment only, so two paths that end in the same name
 * count as the same window. In the Play scene, pressing escape with no window open brings up the
 * pause window.
 */
using System.IO;

using NLib;

public class GameUIManager : UIManager<GameUIManager>
{
	/// <summary>
	/// Reduces the path to its last segment and reports whether a window is registered under that
	/// name; for example, "UI/Window/UIShopWindow/UIShopWindow" becomes "UIShopWindow".
	/// </summary>
	public bool isOpenedByPath( string path )
	{
		if( null != getWindow<UIWindow>( Path.GetFileName( path ) ) )
			return true;

		return false;
	}

	/// <summary>
	/// Uses the same last-segment key as isOpenedByPath, so any path ending in the same file name
	/// finds the same window.
	/// </summary>
	public T getWindowByPath<T>( string path ) where T : UIWindow
	{
		return getWindow<T>( Path.GetFileName( path ) );
	}

	/// <summary>
	/// Returns null without opening anything when a window with the path's file name is already
	/// open, so repeated calls are ignored. prevWindow is filled in with the most recent
	/// UIGameWindow only when it is null, so a caller can still set the previous window explicitly.
	/// All other flags reach openWindow exactly as the public opener left them.
	/// </summary>
	private T tryOpenWindow<T>( string resPath, UIGameWindowCreateData createData ) where T : UIWindow
	{
		if( false == isOpenedByPath( resPath ) )
		{
			if( null == createData.prevWindow )
			{
				createData.prevWindow = getLastWindow<UIGameWindow>();
			}

			return openWindow<T>( resPath, createData );
		}

		return null;
	}

	public void openMessageWindow( UIMessageWindowCreateData createData )
	{
		tryOpenWindow<UIMessageWindow>( "UI/Window/UIMessageWindow/UIMessageWindow", createData );
	}

	public void openImageMessageWindow( UIImageMessageWindowCreateData createData )
	{
		tryOpenWindow<UIImageMessageWindow>( "UI/Window/UIImageMessageWindow/UIImageMessageWindow", createData );
	}

	/// <summary>
	/// The back key with no window open: the Play scene opens its pause window.
	/// </summary>
	protected override void onEscapeWithoutWindow()
	{
		if( MonoSingleton<GameSceneManager>.instance.isCurrentScene( eScene.Play ) )
		{
			// A fresh create data is enough here because openPauseWindow sets the touch, fade and
			// escape flags it needs.
			openPauseWindow( new UIGameWindowCreateData() );
		}
	}

    public void openFailedWindow(UIGameWindowCreateData createData)
    {
        tryOpenWindow<UIFailedWindow>("UI/Window/UIFailedWindow/UIFailedWindow", createData);
    }

    public void openSuccessWindow(UISuccessWindowCreateData createData)
    {
        // Touch-to-close is turned off and the escape-key block is turned on, overriding whatever
        // the caller passed in.
        createData.useBlockTouchToClose = false;
        createData.useBlockEscapeKey = true;
        tryOpenWindow<UISuccessWindow>("UI/Window/UISuccessWindow/UISuccessWindow", createData);
    }

    public void openChestOpenWindow(UIChestOpenWindowCreateData createData)
    {
        createData.useBlockEscapeKey = true;
        createData.useFade = false;
        createData.useBlockTouchToClose = false;
        tryOpenWindow<UIChestOpenWindow>("UI/Window/UIChestOpenWindow/UIChestOpenWindow", createData);
    }

    public void openChestInfoWindow(UIChestInfoWindowCreateData createData)
    {
        createData.useBlur = true;
        tryOpenWindow<UIChestInfoWindow>("UI/Window/UIChestInfoWindow/UIChestInfoWindow", createData);
    }

    public void openBoxMenuWindow(UIBoxMenuWindowCreateData createData)
    {
        // The box menu, book, option, carry, shop and map openers all force useBlur and
        // isMainWindow to true before opening.
        createData.useBlur = true;
        createData.isMainWindow = true;
        tryOpenWindow<UIBoxMenuWindow>("UI/Window/UIBoxMenuWindow/UIBoxMenuWindow", createData);
    }

    public void openBookWindow(UIBookWindowCreateData createData)
    {
        createData.useBlur = true;
        createData.isMainWindow = true;
        tryOpenWindow<UIBookWindow>("UI/Window/UIBookWindow/UIBookWindow", createData);
    }

    public void openOptionWindow(UIOptionWindowCreateData createData)
    {
        createData.useBlur = true;
        createData.isMainWindow = true;
        tryOpenWindow<UIOptionWindow>("UI/Window/UIOptionWindow/UIOptionWindow", createData);
    }

    public void openFishInfoWindow(UIFishInfoWindowCreateData createData)
    {
        // The fish info, send aquarium, sell, buy, toast, tip and similar overlay openers clear
        // lastWindowDeactive, whatever value the caller set.
        createData.lastWindowDeactive = false;
        tryOpenWindow<UIFishInfoWindow>("UI/Window/UIFishInfoWindow/UIFishInfoWindow", createData);
    }

    public void openSendAquariumWindow(UISendAquariumWindowCreateData createData)
    {
        createData.lastWindowDeactive = false;
        tryOpenWindow<UISendAquariumWindow>("UI/Window/UISendAquariumWindow/UISendAquariumWindow", createData);
    }

    public void openCarryWindow(UIGameWindowCreateData createData)
    {
        createData.useBlur = true;
        createData.isMainWindow = true;
        tryOpenWindow<UICarryWindow>("UI/Window/UICarryWindow/UICarryWindow", createData);
    }

    public void openShopWindow(UIGameWindowCreateData createData)
    {
        createData.useBlur = true;
        createData.isMainWindow = true;
        tryOpenWindow<UIShopWindow>("UI/Window/UIShopWindow/UIShopWindow", createData);
    }

    public void openMapWindow(UIGameWindowCreateData createData)
    {
        createData.useBlur = true;
        createData.isMainWindow = true;
        tryOpenWindow<UIMapWindow>("UI/Window/UIMapWindow/UIMapWindow", createData);
    }

    /// <summary>
    /// Unlike most openers, this one returns the window, or null when a pause window is already
    /// open.
    /// </summary>
    public UIPauseWindow openPauseWindow(UIGameWindowCreateData createData)
    {
        createData.useBlockTouchToClose = false;
        createData.useFade = false;
        createData.useBlockEscapeKey = true;
        return tryOpenWindow<UIPauseWindow>("UI/Window/UIPauseWindow/UIPauseWindow", createData);
    }

    /// <summary>
    /// Toasts build their own create data; closeDelay defaults to 1 and closeCallback may stay
    /// null. A toast is skipped while another toast with the same file name is still open, because
    /// tryOpenWindow rejects the duplicate.
    /// </summary>
    public void openToastWindow(string desc, System.Action closeCallback = null, float closeDelay = 1f)
    {
        UIToastWindowCreateData createData = new UIToastWindowCreateData();
        createData.desc = desc;
        createData.lastWindowDeactive = false;
        createData.closeDelay = closeDelay;
        createData.closeCallback = closeCallback;
        tryOpenWindow<UIToastWindow>("UI/Window/UIToastWindow/UIToastWindow", createData);
    }

    public void openImageToastWindow(string desc, string spriteName, System.Action closeCallback = null, float closeDelay = 1f)
    {
        UIImageToastWindowCreateData createData = new UIImageToastWindowCreateData();
        createData.desc = desc;
        createData.spriteName = spriteName;
        createData.lastWindowDeactive = false;
        createData.closeDelay = closeDelay;
        createData.closeCallback = closeCallback;
        tryOpenWindow<UIImageToastWindow>("UI/Window/UIImageToastWindow/UIImageToastWindow", createData);
    }

    public void openGoldToastWindow(string desc, long gold, System.Action closeCallback = null, float closeDelay = 1f)
    {
        UIGoldToastWindowCreateData createData = new UIGoldToastWindowCreateData();
        createData.desc = desc;
        createData.gold = gold;
        createData.lastWindowDeactive = false;
        createData.closeDelay = closeDelay;
        createData.closeCallback = closeCallback;
        tryOpenWindow<UIGoldToastWindow>("UI/Window/UIGoldToastWindow/UIGoldToastWindow", createData);
    }

    public void openPackageToastWindow(int rewardPackageId, System.Action closeCallback = null, float closeDelay = 1f)
    {
        UIPackageToastWindowCreateData createData = new UIPackageToastWindowCreateData();
        createData.rewardPackageId = rewardPackageId;
        createData.lastWindowDeactive = false;
        createData.closeDelay = closeDelay;
        createData.closeCallback = closeCallback;
        tryOpenWindow<UIPackageToastWindow>("UI/Window/UIPackageToastWindow/UIPackageToastWindow", createData);
    }

    public void openSellWindow(UISellWindowCreateData createData)
    {
        createData.lastWindowDeactive = false;
        tryOpenWindow<UISellWindow>("UI/Window/UISellWindow/UISellWindow", createData);
    }

    public void openBuyWindow(UIBuyWindowCreateData createData)
    {
        createData.lastWindowDeactive = false;
        tryOpenWindow<UIBuyWindow>("UI/Window/UIBuyWindow/UIBuyWindow", createData);
    }

    public void openReviewWindow(UIGameWindowCreateData createData)
    {
        tryOpenWindow<UIReviewWindow>("UI/Window/UIReviewWindow/UIReviewWindow", createData);
    }

    public void openUpdateMessageWindow(UIMessageWindowCreateData createData)
    {
        // The file name in this path differs from the ordinary message window's, so both can be
        // open at once. Only a newly opened window is moved under the object tagged LoadingCanvas.
        var messageWindow = tryOpenWindow<UIMessageWindow>("UI/Window/UIUpdateMessageWindow/UIUpdateMessageWindow", createData);
        if (messageWindow != null)
        {
            var LoadingCanvas = UnityEngine.GameObject.FindWithTag("LoadingCanvas");
            messageWindow.transform.parent = LoadingCanvas.transform;
            var rt = messageWindow.GetComponent<UnityEngine.RectTransform>();
            // A zero sizeDelta makes the rect exactly span its anchors in the new parent, and a
            // zero anchoredPosition places it on them. Resetting the scale to one undoes any scale
            // change caused by reparenting.
            rt.sizeDelta = rt.anchoredPosition = UnityEngine.Vector2.zero;
            rt.localScale = UnityEngine.Vector3.one;
        }
    }

    public void openDailyReserveWindow(UIDailyReserveWindow.eReserveType type)
    {
        UIDailyReserveWindowCreateData createData = new UIDailyReserveWindowCreateData();
        createData.useBlockTouchToClose = false;
        createData.lastWindowDeactive = false;
        createData.useBlur = true;
        createData.useBlockEscapeKey = true;
        // forceInstantiate is set, but an already open window with this file name still makes
        // tryOpenWindow return before openWindow is reached.
        createData.forceInstantiate = true;
        createData.reserveType = type;
        tryOpenWindow<UIDailyReserveWindow>("UI/Window/UIDailyReserveWindow/UIDailyReserveWindow", createData);
    }

    public void openNotEnoughGoldWindow(long notEoughGold)
    {
        UINotEnoughGoldWindowCreateData createData = new UINotEnoughGoldWindowCreateData();
        createData.useBlur = false;
        createData.lastWindowDeactive = false;
        createData.notEnoughGold = notEoughGold;

        tryOpenWindow<UINotEnoughGoldWindow>("UI/Window/UINotEnoughGoldWindow/UINotEnoughGoldWindow", createData);
        // The warning vibration fires even when tryOpenWindow declined to open a duplicate window.
        VibrationManager.triggerWarning();
    }

    public void openUpgradeWindow(UIGameWindowCreateData createData)
    {
        createData.useBlur = false;
        createData.lastWindowDeactive = false;

        tryOpenWindow<UIUpgradeWindow>("UI/Window/UIUpgradeWindow/UIUpgradeWindow", createData);
    }

    public void openBaitTipWindow(UIBaitTipWindowCreateData createData)
    {
        createData.useBlur = false;
        createData.lastWindowDeactive = false;

        tryOpenWindow<UIBaitTipWindow>("UI/Window/UIBaitTipWindow/UIBaitTipWindow", createData);
    }

    public void openTutorialSkipWindow(UIGameWindowCreateData createData)
    {
        createData.lastWindowDeactive = false;
        createData.useBlur = false;

        tryOpenWindow<UITutorialSkipWindow>("UI/Window/UITutorialSkipWindow/UITutorialSkipWindow", createData);
        // As with the not-enough-gold window, the vibration does not depend on whether the window
        // actually opened.
        VibrationManager.triggerWarning();
    }

    public void openObserveMapWindow(System.Action closeCallback)
    {
        UIGameWindowCreateData createData = new UIGameWindowCreateData();
        createData.lastWindowDeactive = false;
        createData.useBlur = false;
        createData.useFade = false;
        createData.useBlockEscapeKey = false;
        createData.useBlockTouchToClose = false;
        // Every display flag is turned off, so the only thing carried into this window is the
        // close callback.
        createData.closeCallback = closeCallback;
        tryOpenWindow<UIObserveMapWindow>("UI/Window/UIObserveMapWindow/UIObserveMapWindow", createData);
    }

    public void openAquariumTipWindow(UIGameWindowCreateData createData)
    {
        createData.useBlur = true;
        createData.lastWindowDeactive = false;

        tryOpenWindow<UIAquariumTipWindow>("UI/Window/UIAquariumTipWindow/UIAquariumTipWindow", createData);
    }
}
