/*
 * Plays the fishing loop through the on-screen buttons and uses FishingStateMachine's state case
 * to keep in step with it. Holding Right or Left moves the boat. Holding the fishing button
 * charges a cast, and releasing it sends the hook down. Holding the button again reels a hooked
 * fish up until the state reaches Success. The cast helper must reach Sink before reelIn waits for
 * a bite. The bait size and rod upgrades set in User before a cast decide which fish bites and
 * whether the catch fails.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The fishing loop, played from the start: the boat moves, the rod casts, the hook sinks, fish bite and are reeled in.
/// The intro cartoon and tutorials are marked done in the saved data as the Play scene loads.
/// </summary>
public class PlayTests : GameTest
{
    const string c_movePanel = "Canvas/MovePanel";
    const string c_fishingButton = "Canvas/Main/Bottom/FishingButton";
    const string c_right = c_movePanel + "/Right";
    const string c_left = c_movePanel + "/Left";

    /// <summary>
    /// These properties are read again on every use, so they always follow the current scene and
    /// its hook.
    /// </summary>
    static PlayScene playScene => GameSceneManager.instance.getCurrentScene<PlayScene>();
    static FishingStateMachine fishing => playScene.fishingMgr;
    static FishHook hook => fishing.player.fishHook;

    /// <summary>
    /// The final step lets the release be handled before any assertion runs.
    /// </summary>
    static void hold(string path, float seconds)
    {
        Assert.True(Host.press(path));
        Host.wait(seconds);
        Host.release(path);
        Host.step();
    }

    /// <summary>
    /// Returns null when no area title is on screen.
    /// </summary>
    static string areaTitle() => Host.find("Canvas/AreaTitle")?.GetComponentInChildren<Text>().text;

    [Fact]
    public void theBoatMovesOutOfThePortToTheEndOfItsRangeAndBack()
    {
        startPlaying();
        var player = fishing.player;
        Host.wait(0.5f);
        Assert.Equal(StringHelper.get(eString.Port), areaTitle());

        // Holding Right for 2.5 seconds leaves the boat in Move. It then settles to Idle more than
        // 5 units out, where the current map's name replaces the port title.
        hold(c_right, 2.5f);
        Assert.Equal(FishingStateMachine.eCase.Move, fishing.getCurStateCase());
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Idle, 2f);
        Assert.True(player.position.x > 5f);
        var mapRow = GameTableManager.instance.getRow<MapRow>(eTable.Map, User.instance.userMap.curMapId);
        Assert.Equal(StringHelper.get(mapRow.mapNameId), areaTitle());

        Host.press(c_right);
        // The boat stops at moveEndPosX, which must equal the status boatMove. Holding on keeps it
        // there and shows the no-more-move message.
        waitUntil(() => player.position.x == player.moveEndPosX, 12f);
        Host.step();
        Assert.Equal(User.instance.userStatus.boatMove, player.moveEndPosX);
        Assert.Contains(StringHelper.get(eString.NoMoreMove), Host.screen());
        Host.wait(1f);
        Assert.Equal(player.moveEndPosX, player.position.x);
        Host.release(c_right);
        Host.wait(0.5f);

        Host.press(c_left);
        // Moving left, the port title returns before the boat reaches x 0, so the position is
        // awaited separately.
        waitUntil(() => areaTitle() == StringHelper.get(eString.Port), 14f);
        waitUntil(() => player.position.x == 0f, 2f);
        Host.release(c_left);
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Idle, 1f);
        noErrors();
    }

    /// <summary>Charges for `seconds` (the gauge fills 1.2 a second), casts, and waits for the hook to reach the bottom.</summary>
    static void cast(float seconds)
    {
        Assert.True(Host.press(c_fishingButton));
        Host.wait(seconds);
        Host.release(c_fishingButton);
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Sink, 2f);
    }

    /// <summary>Waits for a fish on the hook, then holds the button until it is out of the water.</summary>
    static Fish reelIn()
    {
        // The hooked fish is captured before reeling, because the hook may no longer hold it once
        // the state reaches Success.
        waitUntil(() => hook.hangedFish != null, 20f);
        Fish fish = hook.hangedFish;
        Host.press(c_fishingButton);
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Success, 20f);
        Host.release(c_fishingButton);
        Host.step();
        return fish;
    }

    [Fact]
    public void aCastFromThePortCatchesAFish()
    {
        startPlaying();
        long caught = User.instance.userInfo.caughtFishCount;
        int catalog = User.instance.userCatalog.count;

        // At 1.2 a second, a 0.23-second charge fills about 0.28 of the gauge. That short cast
        // hooks fish 1.
        cast(0.23f);
        Assert.Equal(FishingStateMachine.eCase.Sink, fishing.getCurStateCase());
        Fish fish = reelIn();
        Assert.Equal(1, fish.tableId);
        Host.wait(0.5f);
        Assert.Contains("window: UISuccessWindow", Host.screen());
        Assert.Contains(StringHelper.get(GameTableManager.instance.getRow<FishRow>(eTable.Fish, 1).nameId), Host.screen());
        Assert.Equal(caught + 1, User.instance.userInfo.caughtFishCount);
        Assert.Equal(catalog + 1, User.instance.userCatalog.count);
        Assert.True(User.instance.userCatalog.containFish(1));
        Assert.True(User.instance.userQuest.containFishId(eQuestSlot.Normal, 1));
        noErrors();
    }

    [Fact]
    public void aCaughtFishIsKeptInTheFishnetAndAnotherBecomesBait()
    {
        startPlaying();
        cast(0.23f);
        reelIn();
        Host.wait(0.5f);
        // Carry keeps the fish in the fishnet and returns the state to Idle with an empty hook.
        Assert.True(Host.click("UISuccessWindow/Carry"));
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Idle, 2f);
        Assert.Equal(1, User.instance.userCarry.count);
        Assert.Null(hook.hangedFish);

        Host.wait(0.5f);
        cast(0.23f);
        Fish fish = reelIn();
        Host.wait(0.5f);
        // UseBait sets the bait to the fish's size instead of keeping the fish, so the fishnet
        // count stays at 1.
        Assert.True(Host.click("UISuccessWindow/UseBait"));
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Idle, 2f);
        Assert.Equal(fish.eSizeType, User.instance.userStatus.eBaitSize);
        Assert.Equal(eSizeType.Bronze, hook.baitSizeType);
        Assert.Equal(1, User.instance.userCarry.count);
        noErrors();
    }

    [Fact]
    public void aFishBiggerThanTheBaitEatsIt()
    {
        startPlaying();
        // A 0.66-second charge fills about 0.79 of the gauge. With Bronze bait, the fish that
        // bites there eats it: the cast fails and the bait is reset to None.
        User.instance.userStatus.eBaitSize = eSizeType.Bronze;
        cast(0.66f);
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Fail, 20f);
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Idle, 3f);
        Host.wait(0.5f);
        Assert.Contains("window: UIFailedWindow", Host.screen());
        Assert.Equal(eSizeType.None, User.instance.userStatus.eBaitSize);
        Assert.Null(hook.hangedFish);
        noErrors();
    }

    [Fact]
    public void aFishStrongerThanTheRodOpensTheUpgradeWindow()
    {
        startPlaying();
        // The same depth with Silver bait hooks a fish the starting rod cannot pull. That opens
        // the upgrade window and counts one failure by power.
        User.instance.userStatus.eBaitSize = eSizeType.Silver;
        cast(0.66f);
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Fail, 20f);
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Idle, 3f);
        Host.wait(0.5f);
        Assert.Contains("window: UIUpgradeWindow", Host.screen());
        Assert.Equal(1, User.instance.userInfo.fishingFailedCountByPower);
        Assert.False(User.instance.userInfo.fishingFailedByPower);
        noErrors();
    }

    [Fact]
    public void catchingAMapsConditionFishAcquiresTheMap()
    {
        startPlaying();
        // Two rod upgrades, Gold bait and a full one-second charge hook map 2's condition fish.
        // Reeling it in acquires the map.
        User.instance.userRod.upgrade();
        User.instance.userRod.upgrade();
        User.instance.userStatus.eBaitSize = eSizeType.Gold;
        Assert.False(User.instance.userMap.isAcquired(2));

        cast(1f);
        Fish fish = reelIn();
        Assert.Equal(GameTableManager.instance.getRow<MapRow>(eTable.Map, 2).openConditionFishId, fish.tableId);
        Assert.True(User.instance.userMap.isAcquired(2));
        noErrors();
    }

    [Fact]
    public void aChestTouchedByTheHookShowsInTheNotificator()
    {
        startPlaying();
        // A single step between press and release gives the shortest charge. The hook sinks below
        // -8 and touches a chest, and the chest then appears in the user data and in the
        // notificator.
        Host.press(c_fishingButton);
        Host.step();
        Host.release(c_fishingButton);
        waitUntil(() => fishing.getCurStateCase() == FishingStateMachine.eCase.Sink, 2f);
        waitUntil(() => hook.position.y < -8f, 3f);
        var chests = User.instance.userChest.getEnumerator();
        Assert.True(chests.MoveNext());
        Assert.NotNull(Host.find("ChestNotificator/UIPlayChestNotificatorItem(Clone)"));
        noErrors();
    }
}
