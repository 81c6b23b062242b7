/*
 * UI refresh and effect messages that, like the other Msg types, do their work inside the
 * constructor, while the (priority, delay) constructor only forwards to the base. Each one first
 * locates its target. HUD parts are found through the current UIPlayScene or a scene's getUI, and
 * windows through GameUIManager by their resource path. It then calls refresh or a setter on that
 * target. Trigger text effects are popped from GamePoolManager and placed under the play scene's
 * trigger text holder.
 */
using System;
using UnityEngine;
using NLib;

public class MsgUIRefreshQuestMini : Msg
{
    public MsgUIRefreshQuestMini(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRefreshQuestMini() : base()
    {
        var uiPlayScene = MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIPlayScene>();
        if (uiPlayScene != null)
        {
            // Refreshes the mini quest list in the top bar. This is skipped when the current UI is
            // not a UIPlayScene.
            uiPlayScene.uiPlayTop.uIQuestMiniLayoutGroup.refresh();
        }
    }
}

public class MsgUIRefreshCarry : Msg
{
    public MsgUIRefreshCarry(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRefreshCarry() : base()
    {
        var uiPlayScene = MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIPlayScene>();
        if(uiPlayScene != null)
        {
            // The carry count in the top bar is refreshed first. The carry window is refreshed
            // only when getWindowByPath finds it, and only while the play scene UI exists.
            uiPlayScene.uiPlayTop.uiPlayInfo.refreshCarry();


            var uiCarryWindow = MonoSingleton<GameUIManager>.instance.getWindowByPath<UICarryWindow>("UI/Window/UICarryWindow/UICarryWindow");
            if(uiCarryWindow != null)
            {
                uiCarryWindow.refresh();
            }
        }
    }
}

public class MsgUIRefreshAquariumFish : Msg
{
    public MsgUIRefreshAquariumFish(int _priority, float _delay) : base(_priority, _delay) { }
    
    public MsgUIRefreshAquariumFish() : base()
    {
        AquariumScene aquariumScene;
        // Only the aquarium scene's fish slot layout group is refreshed; in any other scene the
        // message does nothing.
        if(MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Aquarium, out aquariumScene) == true)
        {
            var uiAquariumScene = aquariumScene.getUI<UIAquariumScene>();
            uiAquariumScene.uiAquariumSlots.aquariumFishLayoutGroup.refresh();
        }
    }
}

public class MsgUIRefreshEquippedOptionItem : Msg
{
    public MsgUIRefreshEquippedOptionItem(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRefreshEquippedOptionItem() : base()
    {
        var uiScene = MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIPlayScene>();
        if (uiScene != null)
        {
            // Walks the user's equipped option items. Each key is the ability type used to find
            // the matching top-bar slot, and each value is passed to that slot's refreshData.
            var it = NonMonoSingleton<User>.instance.userOptionItem.getEquipsEnumerator();
            while (it.MoveNext())
            {
                var item = it.Current;
                var abilityType = item.Key;
                var value = item.Value;

                var uiEquippedItem = uiScene.uiPlayTop.uiEquippedOptionItemLayoutGroup.getItemByType(abilityType);
                uiEquippedItem.refreshData(value);
            }
        }
    }
}


public class MsgUIRefreshOptionItems : Msg
{
    public MsgUIRefreshOptionItems(int _priority, float _delay) : base(_priority, _delay) { }

    // 인벤토리 리프레시
    public MsgUIRefreshOptionItems() : base()
    {
        // isOpenedByPath gates the refresh, so the shop's option item list is refreshed only while
        // the shop window is open.
        if(MonoSingleton<GameUIManager>.instance.isOpenedByPath("UI/Window/UIShopWindow/UIShopWindow"))
        {
            var uiShop = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIShopWindow>("UI/Window/UIShopWindow/UIShopWindow");
            uiShop.uiOptionItemLayoutGroup.refresh();
        }
    }

    // 해당 능력 리프레쉬
    public MsgUIRefreshOptionItems(eAbilityType type) : base()
    {
        // Uses the same shop-open gate as the parameterless form, but refreshes only the entries
        // of the given ability type.
        if(MonoSingleton<GameUIManager>.instance.isOpenedByPath("UI/Window/UIShopWindow/UIShopWindow"))
        {
            var uiShop = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIShopWindow>("UI/Window/UIShopWindow/UIShopWindow");
            uiShop.uiOptionItemLayoutGroup.refresh(type);
        }
    }
}

public class MsgUIRefreshOptionItem : Msg
{
    public MsgUIRefreshOptionItem(int _priority, float _delay) : base(_priority, _delay) { }

    // 해당 장착형 옵션템 리프레시
    public MsgUIRefreshOptionItem(eAbilityType type, int tableId) : base()
    {
        if(MonoSingleton<GameUIManager>.instance.isOpenedByPath("UI/Window/UIShopWindow/UIShopWindow"))
        {
            var uiShop = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIShopWindow>("UI/Window/UIShopWindow/UIShopWindow");
            // The item is looked up by ability type and table id; a type the shop does not list
            // (Fish) has no item to refresh.
            var uiOptionItemLayoutGroupItem = uiShop.uiOptionItemLayoutGroup.getItemByTableId(type, tableId);
            // The null-conditional call turns a missing item into a no-op.
            uiOptionItemLayoutGroupItem?.refresh();
        }
    }
}

public class MsgUIRefreshBoat : Msg
{
    public MsgUIRefreshBoat(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRefreshBoat() : base()
    {
        // Refreshes the boat list in the shop, and only while the shop window is open.
        if(MonoSingleton<GameUIManager>.instance.isOpenedByPath("UI/Window/UIShopWindow/UIShopWindow"))
        {
            var uiShop = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIShopWindow>("UI/Window/UIShopWindow/UIShopWindow");
            uiShop.uiBoatLayoutGroup.refresh();
        }
    }
}

public class MsgUIRefreshCrew : Msg
{
    public MsgUIRefreshCrew(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRefreshCrew() : base()
    {
        // Refreshes the crew list in the shop, and only while the shop window is open.
        if(MonoSingleton<GameUIManager>.instance.isOpenedByPath("UI/Window/UIShopWindow/UIShopWindow"))
        {
            var uiShop = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIShopWindow>("UI/Window/UIShopWindow/UIShopWindow");
            uiShop.uiCrewLayoutGroup.refresh();
        }
    }
}

public class MsgUIRemoveAllCarryFish : Msg
{
    public MsgUIRemoveAllCarryFish(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRemoveAllCarryFish() : base()
    {
        if(MonoSingleton<GameUIManager>.instance.isOpenedByPath("UI/Window/UICarryWindow/UICarryWindow"))
        {
            var uiCarryWindow = MonoSingleton<GameUIManager>.instance.getWindowByPath<UICarryWindow>("UI/Window/UICarryWindow/UICarryWindow");
            // Items are removed before the refresh, so the window redraws the emptied carry list.
            // Nothing happens unless the carry window is open.
            uiCarryWindow.removeItems();
            uiCarryWindow.refresh();
        }
    }
}

public class MsgUIPopTriggerTextEffect : Msg
{
    public MsgUIPopTriggerTextEffect(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIPopTriggerTextEffect(UITriggerTextEffect.Type type, string text, params object[] args) : base()
    {
        // A reused effect is popped from the UITriggerTextEffect pool. When the pool returns null,
        // nothing is shown.
        var uiTriggerTextEffect = MonoSingleton<GamePoolManager>.instance.pop<UITriggerTextEffect>(ePool.UITriggerTextEffect);
        if(uiTriggerTextEffect != null)
        {
            var uiPlayScene = MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIPlayScene>();
            var holder = uiPlayScene.triggerTextHolder;

            // Reparenting under the holder and resetting local position and scale places the
            // reused object at the holder's origin at unit scale, whatever its previous placement.
            uiTriggerTextEffect.transform.SetParent(holder);
            uiTriggerTextEffect.transform.localPosition = Vector3.zero;
            uiTriggerTextEffect.transform.localScale = Vector3.one;

            string content;
            // string.Format runs only when arguments are given, so text with no arguments is shown
            // literally, braces included. Example: text "{0} x{1}" with args ("Tuna", 3) becomes
            // "Tuna x3".
            if (0 < args.Length)
                content = string.Format(text, args);
            else
                content = text;

            uiTriggerTextEffect.initialize(type, content);
        }
    }
}

public class MsgUIPopDontMoveTriggerTextEffect : Msg
{
    public MsgUIPopDontMoveTriggerTextEffect(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIPopDontMoveTriggerTextEffect() : base()
    {
        // Uses the separate UITriggerDontMoveTextEffect pool and shows the fixed NoMoreMove string
        // in the Fishing style.
        var uiTriggerTextEffect = MonoSingleton<GamePoolManager>.instance.pop<UITriggerTextEffect>(ePool.UITriggerDontMoveTextEffect);
        if(uiTriggerTextEffect != null)
        {
            var uiPlayScene = MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIPlayScene>();
            var holder = uiPlayScene.triggerTextHolder;

            uiTriggerTextEffect.transform.SetParent(holder);
            uiTriggerTextEffect.transform.localPosition = Vector3.zero;
            uiTriggerTextEffect.transform.localScale = Vector3.one;

            uiTriggerTextEffect.initialize(UITriggerTextEffect.Type.Fishing, StringHelper.get(eString.NoMoreMove));
            // The failure sound sits inside the null check, so it plays only when an effect was
            // popped.
            MonoSingleton<SoundManager>.instance.play(eResource.SeFail, SoundType.SE, 0f, 0f, false, 3);
        }
    }
}

public class MsgUISetActiveMainPanel : Msg
{
    public MsgUISetActiveMainPanel(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUISetActiveMainPanel(bool active, bool useFade) : base()
    {
        PlayScene playScene;
        // The play scene is checked before the aquarium, and each branch returns. Exactly one
        // scene's main panel is toggled, or none when neither scene is current.
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) == true)
        {
            var uiPlayScene = playScene.getUI<UIPlayScene>();
            uiPlayScene.setActiveMainPanel(active, useFade);
            return;
        }

        AquariumScene aquariumScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Aquarium, out aquariumScene) == true)
        {
            var uiScene = aquariumScene.getUI<UIAquariumScene>();
            uiScene.setActiveMainPanel(active, useFade);
            return;
        }
    }
}

public class MsgUISetActiveByMovePanel : Msg
{
    public MsgUISetActiveByMovePanel(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUISetActiveByMovePanel(bool active, bool useFade) : base()
    {
        PlayScene playScene;
        // Unlike MsgUISetActiveMainPanel, this message and its fishing counterpart act only in the
        // play scene and call their own move or fishing setter.
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) == true)
        {
            var uiPlayScene = playScene.getUI<UIPlayScene>();
            uiPlayScene.setActiveMainPanelByMove(active, useFade);
        }
    }
}

public class MsgUISetActiveByFishingPanel : Msg
{
    public MsgUISetActiveByFishingPanel(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUISetActiveByFishingPanel(bool active, bool useFade) : base()
    {
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) == true)
        {
            var uiPlayScene = playScene.getUI<UIPlayScene>();
            uiPlayScene.setActiveMainPanelByFishing(active, useFade);
        }
    }
}

public class MsgUIShowAreaTitleByPortAreaTrigger : Msg
{
    public MsgUIShowAreaTitleByPortAreaTrigger(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIShowAreaTitleByPortAreaTrigger() : base()
    {
        PlayScene playScene;
        if(MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) == true)
        {
            var portTrigger = playScene.fishingMgr.portAreaTrigger;
            var boat = playScene.fishingMgr.player.boat;
            // Shows the port title when the port trigger's bounds overlap the boat's bounds, and
            // the sea title otherwise. Both go through the port trigger's showAreaTitle.
            if(portTrigger.bounds.Intersects(boat.bounds) == true)
            {
                playScene.fishingMgr.portAreaTrigger.showAreaTitle(eAreaType.Port);
            }
            else
            {
                playScene.fishingMgr.portAreaTrigger.showAreaTitle(eAreaType.Sea);
            }
        }
    }
}

public class MsgUIRefreshUpgradeLevel : Msg
{
    public MsgUIRefreshUpgradeLevel(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRefreshUpgradeLevel() : base()
    {
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) == true)
        {
            var uiPlayScene = playScene.getUI<UIPlayScene>();
            // Refreshes the upgrade level display on the bottom bar, in the play scene only.
            uiPlayScene.uiPlayBottom.refreshUpgradeLevel();
        }
    }
}

public class MsgUIRefreshCanAcquiresMarker : Msg
{
    public MsgUIRefreshCanAcquiresMarker(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRefreshCanAcquiresMarker() : base()
    {
        PlayScene playScene;
        // The shop and upgrade markers on the bottom bar are refreshed whenever the play scene is
        // current. Each of the box menu, shop and book windows is then refreshed when
        // getWindowByPath returns it, with no isOpenedByPath gate.
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) == true)
        {
            var uiPlayScene = playScene.getUI<UIPlayScene>();
            uiPlayScene.uiPlayBottom.refreshShopMarker();
            uiPlayScene.uiPlayBottom.refreshUpgradeMarker();

            var uiBoxMenuWindow = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIBoxMenuWindow>("UI/Window/UIBoxMenuWindow/UIBoxMenuWindow");
            if (uiBoxMenuWindow != null)
            {
                uiBoxMenuWindow.refreshMarker();
            }

            var uiShopWindow = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIShopWindow>("UI/Window/UIShopWindow/UIShopWindow");
            if (uiShopWindow != null)
            {
                uiShopWindow.refreshMarker();
            }

            var uiBookWindow = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIBookWindow>("UI/Window/UIBookWindow/UIBookWindow");
            if (uiBookWindow != null)
            {
                uiBookWindow.refreshMarker();
            }
        }
    }
}

public class MsgUIRefreshBookMarker : Msg
{
    public MsgUIRefreshBookMarker(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRefreshBookMarker() : base()
    {
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) == true)
        {
            var uiPlayScene = playScene.getUI<UIPlayScene>();
            // Refreshes only the bottom bar's book marker; the windows are left to
            // MsgUIRefreshCanAcquiresMarker.
            uiPlayScene.uiPlayBottom.refreshBookMarker();
        }
    }
}

public class MsgUIRefreshFishnetMarker : Msg
{
    public MsgUIRefreshFishnetMarker(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUIRefreshFishnetMarker() : base()
    {
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene) == true)
        {
            var uiPlayScene = playScene.getUI<UIPlayScene>();
            // Fishnet counterpart of the book marker message, acting in the play scene only.
            uiPlayScene.uiPlayBottom.refreshFishnetMarker();
        }
    }
}
