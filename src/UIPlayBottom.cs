/*
 * Bottom bar of the play screen: it shows or hides the fishing button and the window buttons,
 * shows upgrade levels and notification markers, and opens the game windows. initialize sets up
 * the fishing button, then refreshes markers and levels from User data; the refresh methods are
 * public so other code can re-run them when that data changes. Each show/hide path ends with a
 * check that keeps the window buttons hidden until tutorial 300 is completed.
 */
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayBottom : UIPanel
{
	[SerializeField] private GameObject m_bookMarker = null;
	[SerializeField] private GameObject m_shopMarker = null;
	[SerializeField] private GameObject m_fishnetMarker = null;
	[SerializeField] private GameObject m_rodMarker = null;
	[SerializeField] private GameObject m_reelMarker = null;
	[SerializeField] private GameObject m_fishLineMarker = null;
	[SerializeField] private GameObject m_aquariumMarker;

	[SerializeField] private Text m_textRodLevel = null;
	[SerializeField] private Text m_textReelLevel = null;
	[SerializeField] private Text m_textFishLineLevel = null;
	[SerializeField] private UIPlayFishingButton m_uiPlayFishingButton = null;
	[SerializeField] private GameObject m_objWindowButtons = null;
	[SerializeField] private GameObject m_objRestoreButton = null;
    [SerializeField] private RectTransform m_rectBottomLeft = null;

	public UIPlayFishingButton uiPlayFishingButton { get { return m_uiPlayFishingButton; } }

	private void Awake()
	{
		Console.assert(m_textRodLevel != null);
		Console.assert(m_textReelLevel != null);
		Console.assert(m_textFishLineLevel != null);
		Console.assert(m_bookMarker != null);
		Console.assert(m_fishnetMarker != null);
		Console.assert(m_rodMarker != null);
		Console.assert(m_reelMarker != null);
		Console.assert(m_fishLineMarker != null);
        Console.assert(m_uiPlayFishingButton != null);
        Console.assert(m_objWindowButtons != null);
		Console.assert(m_objRestoreButton != null);
        Console.assert(m_rectBottomLeft != null);
		Console.assert(m_aquariumMarker != null);

		m_objRestoreButton.SetActive(false);

        // Resets only the horizontal anchored offset of the bottom-left block to 0 and keeps its
        // vertical offset.
        Vector2 anchoredPosition = m_rectBottomLeft.anchoredPosition;
        anchoredPosition.x = 0f;
        m_rectBottomLeft.anchoredPosition = anchoredPosition;
	}

	public override void initialize()
	{
		base.initialize();

		m_uiPlayFishingButton.initialize();

		refreshMarker();
		refreshUpgradeLevel();

		// Window buttons stay hidden until tutorial 300 is completed, even though the panel itself
		// is initialized.
		if (!User.instance.userTutorial.isCompleted(300))
		{
			m_objWindowButtons.SetActive(false);
		}
	}

	/// <summary>
	/// Shows or hides the whole bottom panel. A fade-in activates the children first so they are
	/// visible while the panel's canvas group goes from 0 to 1; a fade-out keeps them active until
	/// the tween's completion callback turns them off.
	/// </summary>
	public void setActivePanel(bool active, bool isFade, float fadeTime = 0.2f)
	{
		if (active && isFade)
		{
			m_uiPlayFishingButton.setActive(true);
			m_objWindowButtons.SetActive(true);
			TweenHelper.fadeCanvasGroup(gameObject, 0.0f, 1.0f, fadeTime);
		}
		else if (!active && isFade)
		{
			TweenHelper.fadeCanvasGroup(gameObject, 1.0f, 0.0f, fadeTime, false, Ease.Linear, null, () => 
			{
                m_uiPlayFishingButton.setActive(false);
                m_objWindowButtons.SetActive(false);
            });
		}
		else
		{
			m_uiPlayFishingButton.setActive(active);
			m_objWindowButtons.SetActive(active);
		}

		// Runs after every branch, so the window buttons turned on above are turned off again at
		// once while tutorial 300 is incomplete.
		if (!User.instance.userTutorial.isCompleted(300))
		{
			m_objWindowButtons.SetActive(false);
		}
	}

	/// <summary>
	/// Like setActivePanel but fades only the window buttons and leaves the fishing button as it
	/// is.
	/// </summary>
	public void setActivePanelByFishing(bool active, bool isFade, float fadeTime = 0.2f)
	{
		if (active && isFade)
		{
			m_objWindowButtons.SetActive(true);
			TweenHelper.fadeCanvasGroup(m_objWindowButtons, 0.0f, 1.0f, fadeTime);
		}
		else if (!active && isFade)
		{
			TweenHelper.fadeCanvasGroup(m_objWindowButtons, 1.0f, 0.0f, fadeTime, false, Ease.Linear, null, () =>
            {
                m_objWindowButtons.SetActive(false);
            });
		}
		else
		{
			m_objWindowButtons.SetActive(active);
		}

		if (!User.instance.userTutorial.isCompleted(300))
		{
			m_objWindowButtons.SetActive(false);
		}
	}

	/// <summary>
	/// At max level the text shows the localized Max string; otherwise it shows "Lv " with the
	/// level, e.g. rod level 7 gives "Lv 7".
	/// </summary>
	public void refreshUpgradeLevel()
	{
		if (User.instance.userRod.isMaxLevel())
		{
			m_textRodLevel.setText(StringHelper.get(eString.Max));
		}
		else
		{
			m_textRodLevel.setText($"Lv {User.instance.userRod.level}");
		}

		if (User.instance.userReel.isMaxLevel())
		{
			m_textReelLevel.setText(StringHelper.get(eString.Max));
		}
		else
		{
			m_textReelLevel.setText($"Lv {User.instance.userReel.level}");
		}

		if (User.instance.userFishLine.isMaxLevel())
		{
			m_textFishLineLevel.setText(StringHelper.get(eString.Max));
		}
		else
		{
			m_textFishLineLevel.setText($"Lv {User.instance.userFishLine.level}");
		}
	}

	public void refreshMarker()
	{
		refreshBookMarker();
		refreshFishnetMarker();
		refreshShopMarker();
		refreshUpgradeMarker();
		refreshAquariumMarker();
	}

	public void refreshAquariumMarker()
	{
		// Marker shows only when the current aquarium has fish and the FishingAquarium scheduler
		// has no pending work (count 0 or less); if that scheduler is null the marker keeps its
		// previous state.
		bool isEmpty = User.instance.userAquarium.isFishEmpty(User.instance.userInfo.curAquariumId);

		// 수족관에 물고기가 있으면
		if(isEmpty == false)
		{
			Scheduler scheduler = MonoSingleton<GameSchedulerManager>.instance.GetScheduler(eScheduleType.FishingAquarium);
			if (scheduler != null) 
			{
				m_aquariumMarker.SetActive(scheduler.GetScheduleWorkCount() <= 0);
			}
		}
		else
		{
			m_aquariumMarker.SetActive(false);
		}

	}

	public void refreshFishnetMarker()
	{
		int maxCarry = User.instance.userStatus.maxCarry;
		int count = User.instance.userCarry.count;

		// Shown once the carried count reaches capacity, e.g. maxCarry 20 with 20 or more carried
		// shows it, 19 hides it.
		if (maxCarry <= count)
		{
			m_fishnetMarker.SetActive(true);
		}
		else
		{
			m_fishnetMarker.SetActive(false);
		}
	}

	public void refreshBookMarker()
	{
		// A completed Normal or Hard quest shows the marker; otherwise it is hidden unless some
		// map is acquired but not yet entered, and the scan stops at the first such map.
		if (User.instance.userQuest.isCompleted(eQuestSlot.Normal) == true ||
			User.instance.userQuest.isCompleted(eQuestSlot.Hard) == true)
		{
			m_bookMarker.SetActive(true);
		}
		else
		{
			m_bookMarker.SetActive(false);

			for(var e = User.instance.userMap.getEnumerator(); e.MoveNext() && e.Current is var item;)
			{
				UserMap.Map map = item.Value;
				if(map.isAcquired == true && map.isEntry == false)
				{
					m_bookMarker.SetActive(true);
					break;
				}
			}
		}
	}

	public void refreshShopMarker()
	{
		if (User.instance.userCrew.canAcquires() || User.instance.userBoat.canAcquires() || User.instance.userOptionItem.canAcquires())
		{
			m_shopMarker.SetActive(true);
		}
		else
		{
			m_shopMarker.SetActive(false);
		}
	}

	public void refreshUpgradeMarker()
	{
		// One marker, m_rodMarker, stands for all three gear items and shows if any of rod, reel
		// or fishing line can be upgraded.
		if (User.instance.userRod.canUpgrade() || User.instance.userReel.canUpgrade() || User.instance.userFishLine.canUpgrade())
		{
			m_rodMarker.SetActive(true);
		}
		else
		{
			m_rodMarker.SetActive(false);
		}
	}

	/* Button Event */
	public void onOpenBookWindow()
	{
		MonoSingleton<GameUIManager>.instance.openBookWindow(new UIBookWindowCreateData());
	}

	public void onOpenCarryWindow()
	{
		MonoSingleton<GameUIManager>.instance.openCarryWindow(new UIGameWindowCreateData());
	}

	public void onOpenBoxMenuWindow()
	{
		MonoSingleton<GameUIManager>.instance.openBoxMenuWindow(new UIBoxMenuWindowCreateData());
	}

	public void onOpenShopWindow()
	{
		MonoSingleton<GameUIManager>.instance.openShopWindow(new UIShopWindowCreateData());
	}

	public void onRestore()
	{
	}

    public void onNotifyTest()
    {
    }

	public void onOpenAquarium()
	{
        // Posts a message to GameMsgManager instead of opening a window; the scene change is
        // carried out by whatever handles that message.
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgLoadScenePlayToAquarium());
	}
}
