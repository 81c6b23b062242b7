/*
 * Drives the game through its UI by clicking object paths with the Host, then checks the user's
 * data, the player's models and the text on screen. Each test starts with startPlaying and ends
 * with noErrors. The click helper asserts that the path was found and then waits two seconds, so
 * the checks after it see the settled state.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The shop, options, pause and the back key, played by clicks from the start.
/// </summary>
public class WindowTests : GameTest
{
    /// <summary>
    /// Looked up again on every use, so it follows the current play scene; it resolves only after
    /// startPlaying has reached that scene.
    /// </summary>
    static Player player => GameSceneManager.instance.getCurrentScene<PlayScene>().fishingMgr.player;

    /// <summary>A click, then time for the toast it may open to go away.</summary>
    static void click(string path)
    {
        Assert.True(Host.click(path), path);
        Host.wait(2f);
    }

    [Fact]
    public void buyAndEquipACrewAndABoat()
    {
        startPlaying();
        user.userCurrency.increaseGold(10000);
        // Read after the top-up, so later checks subtract only prices: 3000 for the crew, then
        // 5000 more for the boat.
        long gold = user.userCurrency.gold;
        click("WindowButtons/Shop");

        click("UICrewLayoutGroupItem(Clone)/Buy");
        Assert.Equal(gold - 3000, user.userCurrency.gold);
        click("UICrewLayoutGroupItem(Clone)/Equip");
        Assert.Equal(2, user.userCrew.equipId);
        // StartsWith is used because the model object's name may carry a suffix, such as the one
        // Unity adds to instantiated copies.
        Assert.StartsWith("CrewMina", player.crew.GetComponentInChildren<CrewModel>().name);

        click("Tab/Boat");
        click("UIBoatLayoutGroupItem(Clone)/Buy");
        Assert.Equal(gold - 3000 - 5000, user.userCurrency.gold);
        click("UIBoatLayoutGroupItem(Clone)/Equip");
        Assert.Equal(2, user.userBoat.equipId);
        Assert.StartsWith("BoatTrawler", player.boat.GetComponentInChildren<BoatModel>().name);
        // The trawler is expected to raise the carrying capacity to 20.
        Assert.Equal(20, user.userStatus.maxCarry);
        noErrors();
    }

    [Fact]
    public void buyEquipAndUnequipAnOptionItem()
    {
        startPlaying();
        long gold = user.userCurrency.gold;
        click("WindowButtons/Shop");
        click("Tab/OptionItem");

        // Camo Bait (400 gold with 300 at the start): not enough gold first.
        click("HideBait/m_layoutGroup/UIOptionItemLayoutGroupItem(Clone)/Buy");
        Assert.True(isOpen("UINotEnoughGoldWindow"));
        click("UINotEnoughGoldWindow/Close");

        user.userCurrency.increaseGold(1000);
        click("HideBait/m_layoutGroup/UIOptionItemLayoutGroupItem(Clone)/Buy");
        // Traced: 300 at the start plus 1000 added minus the 400 price leaves 900, and the
        // purchase also equips the bait.
        Assert.Equal(gold + 1000 - 400, user.userCurrency.gold);
        Assert.True(user.userOptionItem.isEquip(eAbilityType.HideBait));
        Assert.True(player.fishHook.isHide);

        // The Equipped button turns the item off, and the hook's hidden flag follows it.
        click("HideBait/m_layoutGroup/UIOptionItemLayoutGroupItem(Clone)/Equipped");
        Assert.False(user.userOptionItem.isEquip(eAbilityType.HideBait));
        Assert.False(player.fishHook.isHide);

        // An item owned and not worn, as a chest gives it, offers Equip instead of Buy.
        user.userOptionItem.acquire(5);
        click("UIShopWindow/Close");
        click("WindowButtons/Shop");
        click("Tab/OptionItem");
        click("HideBait/m_layoutGroup/UIOptionItemLayoutGroupItem(Clone)/Equip");
        Assert.True(user.userOptionItem.isEquip(eAbilityType.HideBait));
        // Gold is unchanged since the purchase, so equipping an owned item costs nothing.
        Assert.Equal(gold + 1000 - 400, user.userCurrency.gold);
        noErrors();
    }

    [Fact]
    public void musicTurnedOffStaysOffAfterARestart()
    {
        startPlaying();
        click("Top/Option");
        Assert.Contains("text: Music ON", Host.screen());

        click("UIOptionWindow/Bgm");
        Assert.False(user.userInfo.isActiveBgm);
        Assert.Contains("text: Music OFF", Host.screen());

        // Settings survive the restart, and sound effects stay on, which shows that only music was
        // switched off.
        restart();
        startPlaying();
        Assert.False(user.userInfo.isActiveBgm);
        Assert.True(user.userInfo.isActiveSE);
        click("Top/Option");
        Assert.Contains("text: Music OFF", Host.screen());
        noErrors();
    }

    [Fact]
    public void theBackKeyClosesTheTopWindowThenOpensThePauseWindow()
    {
        startPlaying();
        click("WindowButtons/Shop");
        Host.key(KeyCode.Escape);
        Host.wait(1f);
        // The first back press closes the shop instead of pausing.
        Assert.False(isOpen("UIShopWindow"));

        Host.key(KeyCode.Escape);
        Host.wait(1f);
        Assert.True(isOpen("UIPauseWindow"));
        // Pausing stops game time.
        Assert.Equal(0f, Time.timeScale);

        // The pause window blocks the back key; resume closes it.
        Host.key(KeyCode.Escape);
        Host.wait(1f);
        Assert.True(isOpen("UIPauseWindow"));
        click("UIPauseWindow/Resume");
        Assert.False(isOpen("UIPauseWindow"));
        Assert.Equal(1f, Time.timeScale);
        noErrors();
    }

    [Fact]
    public void aBoatIsNotChangedWhileTheFishnetHoldsFish()
    {
        startPlaying();
        user.userCurrency.increaseGold(10000);
        user.userCarry.addFish(1);
        click("WindowButtons/Shop");
        click("Tab/Boat");
        click("UIBoatLayoutGroupItem(Clone)/Buy");
        // Host.click is used instead of the helper, whose two-second wait would let the toast go
        // away; one step is enough for its text to show.
        Assert.True(Host.click("UIBoatLayoutGroupItem(Clone)/Equip"));
        Host.step();
        Assert.Contains("text: Empty the fishnet first.", Host.screen());
        // It is still the first boat, because the equip was refused while the fishnet held a fish.
        Assert.Equal(1, user.userBoat.equipId);
        noErrors();
    }

    [Fact]
    public void notEnoughGoldLeadsToTheSpecialTabWhereGoldComesByAdOncePerCountdown()
    {
        startPlaying();
        long gold = user.userCurrency.gold;
        click("WindowButtons/Shop");
        click("UICrewLayoutGroupItem(Clone)/Buy");
        // Traced: the crew costs 3000 and play starts with 300 gold, so 2700 more is needed.
        Assert.Contains("text: 2700 more gold needed. Go to the shop?", Host.screen());

        click("UINotEnoughGoldWindow/Yes");
        Assert.False(isOpen("UINotEnoughGoldWindow"));
        Assert.Contains("text: Starter Pack", Host.screen());

        // Free gold by ad, then a countdown during which another click gives nothing.
        click("UIShopAdsLayoutGroupItem(Clone)/Ads");
        long gained = user.userCurrency.gold - gold;
        // Any reward from 200 to 500 is accepted, so the exact amount is not fixed here.
        Assert.InRange(gained, 200, 500);
        Assert.Contains("text: 4:5", Host.screen());
        click("UIShopAdsLayoutGroupItem(Clone)/Ads");
        // A second click during the countdown leaves gold unchanged.
        Assert.Equal(gold + gained, user.userCurrency.gold);
        noErrors();
    }
}
