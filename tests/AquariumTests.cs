/*
 * Every test runs the same way. It calls startPlaying, then seeds the player model through user
 * (fish in the carry, fish in aquarium 1, an acquired map), then drives the UI by path with
 * Host.click, press and release, and finally checks both the model and the text on screen. The
 * helpers share the wait for the aquarium scene and two independent fish counts: Fish objects in
 * the scene and slot items whose icon is shown. Host.wait and Host.step let game time pass, and
 * waitUntil polls a condition up to a limit. Thread.Sleep is used only for the safe, and every
 * test ends with noErrors.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The aquarium and map travel, played from the start as a returning player: fish sent from the fishnet swim in the
/// aquarium's slots, the fed safe fills and is collected, a slot fish is sold, the exit returns to the saved place;
/// an acquired map is travelled to from the book. The safe runs on the real clock, so those tests sleep a little.
/// </summary>
public class AquariumTests : GameTest
{
    /// <summary>
    /// Instantiated slot items carry Unity's "(Clone)" suffix, so this path names a slot item under
    /// the aquarium's slot list.
    /// </summary>
    const string c_slot = "Slots/List/UIAquariumFishLayoutGroupItem(Clone)";
    const string c_mapTabMarker = "UIBookWindow/Tab/Map/m_uiMarker";

    /// <summary>
    /// The argument 1 is the same aquarium key that addFish and getFishcount use throughout these
    /// tests.
    /// </summary>
    static long safeGold => user.userAquarium.getSafeGold(1);

    static void enterAquariumFromTheBottomBar()
    {
        Assert.True(Host.click("Bottom/WindowButtons/Aquarium"));
        // Entry counts as done only once the scene is Aquarium and loading has finished, since the
        // scene name can change before loading ends.
        waitUntil(() => Host.sceneName == eScene.Aquarium && !GameSceneManager.instance.isLoading, 10f);
    }

    /// <summary>
    /// This counts the swimming Fish objects in the scene, independently of the slot UI.
    /// </summary>
    static int swimmingFish() => Object.FindObjectsOfType<Fish>().Length;

    static int slotsShowingAFish()
    {
        int n = 0;
        // An item counts only if it is active in the hierarchy and its Panel/Icon is active
        // itself, because activeSelf ignores whether Panel is active.
        foreach (var item in Object.FindObjectsOfType<UIAquariumFishLayoutGroupItem>())
            if (item.gameObject.activeInHierarchy && item.transform.Find("Panel/Icon").gameObject.activeSelf) ++n;
        return n;
    }

    [Fact]
    public void fishSentFromTheFishnetSwimInTheAquariumSlots()
    {
        startPlaying();
        // Two fish go into the carry so that the fishnet has two items to send.
        user.userCarry.addFish(1);
        user.userCarry.addFish(2);

        Assert.True(Host.click("Bottom/WindowButtons/Fishnet"));
        Host.wait(0.5f);
        // SendAquarium switches the fishnet into sending, so the following clicks on fish items
        // send them rather than sell them.
        Assert.True(Host.click("UICarryWindow/SellPanel/SendAquarium"));
        Assert.True(Host.click("UICarryWindow/Fish/m_layoutGroup/UIFishLayoutGroupItem(Clone)"));
        Host.wait(0.5f);
        // The same path is clicked again after a wait; each click sends one fish, so after the
        // first send the path names the remaining fish.
        Assert.True(Host.click("UICarryWindow/Fish/m_layoutGroup/UIFishLayoutGroupItem(Clone)"));
        Assert.Equal(0, user.userCarry.count);
        Assert.Equal(2, user.userAquarium.getFishcount(1));

        // OpenAquarium from the send panel is a second way into the aquarium, besides the bottom
        // bar used by the other tests.
        Assert.True(Host.click("UICarryWindow/SendPanel/OpenAquarium"));
        waitUntil(() => Host.sceneName == eScene.Aquarium && !GameSceneManager.instance.isLoading, 10f);
        Host.wait(0.5f);
        // Two fish are sent, so they appear both as two slots with icons and as two Fish objects.
        Assert.Equal(2, slotsShowingAFish());
        Assert.Equal(2, swimmingFish());
        noErrors();
    }

    [Fact]
    public void theFedSafeFillsAndIsCollectedIntoGold()
    {
        startPlaying();
        // Aquarium 1 gets fish id 4 so the safe has a fish to earn from once fed.
        user.userAquarium.addFish(1, 4);
        enterAquariumFromTheBottomBar();

        Assert.True(Host.click("Safe/Feed"));
        Host.wait(0.5f);
        // Feeding registers an AquariumFeed schedule under key 1, and that schedule is what fills
        // the safe.
        Assert.NotNull(GameSchedulerManager.instance.GetScheduleWork((int)eScheduleType.AquariumFeed, 1));
        Thread.Sleep(1200);
        // A short game wait after the real sleep lets the safe's text refresh before it is
        // compared with the model.
        Host.wait(0.2f);
        long safe = safeGold;
        // The bound of 10 only requires that the safe has filled by some amount during the sleep.
        Assert.True(safe >= 10);
        // N0 formats with group separators, for example 1234 as "1,234" in an English culture,
        // which is how the safe's text is expected to show it.
        Assert.Equal(safe.ToString("N0"), Host.find("Safe/Gold").GetComponent<Text>().text);

        long gold = user.userCurrency.gold;
        Assert.True(Host.click("Safe/Collect"));
        // The comparison uses >= rather than equality, so the test only requires that at least the
        // collected amount is added.
        Assert.True(user.userCurrency.gold >= gold + safe);
        Assert.Equal(0, safeGold);
        Assert.NotNull(Host.find("UIToastWindow"));
        // The safe's text counts down to empty.
        Host.step();
        // After one frame the text has started counting down, so it lies strictly between 0 and
        // the collected amount.
        float shown = float.Parse(Host.find("Safe/Gold").GetComponent<Text>().text);
        Assert.True(0 < shown && shown < safe);
        Host.wait(1f);
        Assert.Equal("0", Host.find("Safe/Gold").GetComponent<Text>().text);
        // Once the countdown ends the safe shows "0", and the top bar shows the new gold total in
        // the same N0 format.
        Assert.Equal(user.userCurrency.gold.ToString("N0"), Host.find("Top/Gold").GetComponent<Text>().text);
        noErrors();
    }

    [Fact]
    public void sellingASlotFishPaysItsPriceWithTheCrewBonusAndEmptiesTheSlot()
    {
        startPlaying();
        // Fish 4 is added before fish 1, and the expected price below is fish 4's, so clicking
        // c_slot sells the first slot's fish.
        user.userAquarium.addFish(1, 4);
        user.userAquarium.addFish(1, 1);
        enterAquariumFromTheBottomBar();
        Assert.Equal(2, swimmingFish());

        long gold = user.userCurrency.gold;
        Assert.True(Host.click(c_slot));
        Host.wait(0.5f);
        Assert.True(Host.click("UISellWindow/Sell"));
        Host.wait(1f);

        var price = GameTableManager.instance.getRow<FishRow>(eTable.Fish, 4).price;
        var bonus = GameTableManager.instance.getRow<CrewRow>(eTable.Crew, user.userCrew.equipId).goldBonusRate;
        // The payout is the price plus price times the equipped crew's gold bonus rate, truncated
        // to int; for example, a price of 100 and a rate of 0.15 give 115.
        Assert.Equal(gold + (int)(price + price * bonus), user.userCurrency.gold);
        Assert.Equal(1, user.userAquarium.getFishcount(1));
        Assert.Equal(1, swimmingFish());
        Assert.Equal(1, slotsShowingAFish());
        // A completed sale also closes the sell window.
        Assert.Null(Host.find("UISellWindow"));
        noErrors();
    }

    [Fact]
    public void leavingTheAquariumReturnsTheBoatToWhereItWas()
    {
        startPlaying();
        var player = GameSceneManager.instance.getCurrentScene<PlayScene>().fishingMgr.player;
        // Holding Right for one second moves the boat, and releasing it lets the fishing state
        // machine return to Idle before the position is read.
        Assert.True(Host.press("Canvas/MovePanel/Right"));
        Host.wait(1f);
        Host.release("Canvas/MovePanel/Right");
        waitUntil(() => GameSceneManager.instance.getCurrentScene<PlayScene>().fishingMgr.getCurStateCase() == FishingStateMachine.eCase.Idle, 5f);
        float x = player.position.x;
        // Requiring x above 0.5 ensures the boat really moved, so a return to a default spot would
        // not pass.
        Assert.True(x > 0.5f);

        enterAquariumFromTheBottomBar();
        // Entering the aquarium saves the boat's x into curPlayerPosX exactly.
        Assert.Equal(x, user.userInfo.curPlayerPosX);
        Assert.True(Host.click("Top/Exit"));
        waitUntil(() => Host.sceneName == eScene.Play && !GameSceneManager.instance.isLoading, 10f);
        Host.wait(0.5f);

        Assert.Equal(eScene.Aquarium, GameSceneManager.instance.prevSceneName);
        // Here the player is read again from the current PlayScene, and the position is compared
        // to 3 decimal places.
        Assert.Equal(x, GameSceneManager.instance.getCurrentScene<PlayScene>().fishingMgr.player.position.x, 3);
        noErrors();
    }

    [Fact]
    public void tappingASwimmingFishShowsItsInfo()
    {
        startPlaying();
        user.userAquarium.addFish(1, 3);
        enterAquariumFromTheBottomBar();
        Host.wait(0.5f);

        var fish = Object.FindObjectOfType<Fish>();
        // The fish's world position is projected to screen pixels with the main camera, pressed
        // for one frame and then released, which makes a tap on it.
        Host.mouse(Camera.main.WorldToScreenPoint(fish.transform.position), true);
        Host.step();
        Host.mouse(Vector3.zero, false);
        Host.step();
        Assert.NotNull(Host.find("UIFishInfoWindow"));
        // The info window must show the fish's name from the string table, looked up through fish
        // 3's nameId.
        Assert.Contains(StringHelper.get(GameTableManager.instance.getRow<FishRow>(eTable.Fish, 3).nameId), Host.screen());
        noErrors();
    }

    [Fact]
    public void theTipButtonOpensTheAquariumTipAndItCloses()
    {
        startPlaying();
        enterAquariumFromTheBottomBar();

        var camera = GameSceneManager.instance.getCurrentScene<AquariumScene>().cameraController;
        Assert.True(Host.click("Top/Tip"));
        Host.wait(0.5f);
        // The tip text is checked through string id 307 from the string table.
        Assert.Contains(StringHelper.get(307), Host.screen());
        // The tip blurs the aquarium behind it and pauses it.
        Assert.True(camera.isBlurred);
        Assert.Equal(0f, Time.timeScale);

        // Closing the tip must restore both the blur and timeScale, which the asserts after the
        // wait check.
        Assert.True(Host.click("UIAquariumTipWindow/Window/Close"));
        Host.wait(1f);
        Assert.Null(Host.find("UIAquariumTipWindow"));
        Assert.False(camera.isBlurred);
        Assert.Equal(1f, Time.timeScale);
        noErrors();
    }

    [Fact]
    public void travellingToAnAcquiredMapFromTheBookRunsPlayOnIt()
    {
        startPlaying();
        // The map opens when its condition fish is caught.
        var mapRow = GameTableManager.instance.getRow<MapRow>(eTable.Map, 2);
        // Acquiring map 2 makes it available without entering it, so the book's map tab shows its
        // marker.
        user.userMap.acquire(mapRow.id);

        Assert.True(Host.click("Bottom/WindowButtons/Book"));
        Host.wait(0.5f);
        Assert.True(Host.click("UIBookWindow/Tab/Map"));
        Host.wait(0.5f);
        Assert.NotNull(Host.find(c_mapTabMarker));
        Assert.True(Host.click("UIMapLayoutGroupItem(Clone)/Move"));
        Host.wait(0.5f);
        // Move asks for confirmation, and Yes starts the trip, which passes through the LoadMap
        // scene before Play.
        Assert.True(Host.click("UIMessageWindow/Yes"));
        waitUntil(() => GameSceneManager.instance.prevSceneName == eScene.LoadMap && Host.sceneName == eScene.Play
            && !GameSceneManager.instance.isLoading, 10f);
        Host.wait(0.5f);

        Assert.Equal(2, user.userMap.curMapId);
        Assert.True(user.userMap.isEntry(2));
        var fieldMap = GameSceneManager.instance.getCurrentScene<PlayScene>().mapMgr.getFieldMap<FishingFieldMap>();
        // StartsWith allows for a suffix such as "(Clone)" on the instantiated field map's name.
        Assert.StartsWith(GameTableManager.instance.getResourceFileName(mapRow.fishMapResId), fieldMap.name);

        // Entered now: the book's map tab no longer calls, and the list shows the new map as current.
        Assert.True(Host.click("Bottom/WindowButtons/Book"));
        Host.wait(0.5f);
        Assert.True(Host.click("UIBookWindow/Tab/Map"));
        Host.wait(0.5f);
        Assert.Null(Host.find(c_mapTabMarker));
        var movable = Host.find("UIMapLayoutGroupItem(Clone)/Move").transform.parent;
        // The first list item that still has a Move button must be map 1, which the player has
        // left.
        Assert.Equal(StringHelper.get(GameTableManager.instance.getRow<MapRow>(eTable.Map, 1).mapNameId), movable.Find("Name/Text").GetComponent<Text>().text);
        noErrors();
    }

    [Fact]
    public void aHungryAquariumsSlotsStayDimUntilItIsFed()
    {
        startPlaying();
        user.userAquarium.addFish(1, 4);
        enterAquariumFromTheBottomBar();
        // Before feeding, the slot panel is dimmed to alpha 0.35, its gauge is empty, and the feed
        // button shows the Feeding string.
        Assert.Equal(0.35f, Host.find(c_slot + "/Panel").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0f, Host.find(c_slot + "/Panel/GaugeBg/Gauge").GetComponent<Image>().fillAmount);
        Assert.Equal(StringHelper.get(eString.Feeding), Host.find("Safe/Feed/Time").GetComponent<Text>().text);

        Assert.True(Host.click("Safe/Feed"));
        Host.wait(0.5f);
        Assert.Equal(1f, Host.find(c_slot + "/Panel").GetComponent<CanvasGroup>().alpha);
        Assert.True(Host.find(c_slot + "/Panel/GaugeBg/Gauge").GetComponent<Image>().fillAmount > 0.9f);
        // After feeding, the button shows a minutes:seconds countdown such as "9:59" or "120:00",
        // and the gauge starts nearly full.
        Assert.Matches(@"^\d+:\d\d$", Host.find("Safe/Feed/Time").GetComponent<Text>().text);
        noErrors();
    }
}
