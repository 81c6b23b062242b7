/*
 * Shows as many stars as the current bait size, saves that size, resets the user's bait size to
 * None and queues a disappear effect. A successful RecoveryBait ad closes the window. After
 * closing, it restores the saved size, replays the effect and a sound, and shows a toast with the
 * restored grade.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIFailedWindow : UIGameWindow
{
    [SerializeField]
    private List<Image> m_imgStars = new List<Image>();

    private eSizeType m_sizeType = eSizeType.None;

    public UIFailedWindow()
    {

    }

    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        for(int i = 0; i < m_imgStars.Count; ++i)
        {
            m_imgStars[i].gameObject.SetActive(false);
        }

        // Stars are turned on by index up to the enum's int value, so a size of 3 lights the first
        // three; m_imgStars needs at least that many entries.
        for (int i = 0; i < (int)NLib.NonMonoSingleton<User>.instance.userStatus.eBaitSize; ++i)
        {
            m_imgStars[i].gameObject.SetActive(true);
        }

        // Saved before the reset so that onCloseByRecovery can put it back.
        m_sizeType = NLib.NonMonoSingleton<User>.instance.userStatus.eBaitSize;
        NLib.NonMonoSingleton<User>.instance.userStatus.eBaitSize = eSizeType.None;

        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgPopDisappearEffect());
    }

    public override void onClose()
    {
        base.onClose();
    }

    public void onAdsRecovery()
    {
        NLib.MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.RecoveryBait, (bool result) =>
        {
            if (result)
            {
                FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardBaitRecovery");
                onClose(onCloseByRecovery);
            }
        });
    }

    private void onCloseByRecovery()
    {
        NLib.NonMonoSingleton<User>.instance.userStatus.eBaitSize = m_sizeType;
        NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgPopDisappearEffect());
        NLib.MonoSingleton<SoundManager>.instance.play(eResource.SeFishFlap, SoundType.SE, 0f, 0f, false, 3);
        NLib.MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.SuccessUpgradeBaitGrade, eStringGrade.get((int)NLib.NonMonoSingleton<User>.instance.userStatus.eBaitSize)));
    }
}
