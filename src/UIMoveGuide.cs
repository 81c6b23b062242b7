/*
 * Shows left and right movement arrows according to where the player stands in the play scene.
 * Once the guide has been marked as shown, the guide hides itself on every refresh. Outside the
 * play scene a refresh changes nothing.
 */
using System;
using UnityEngine;

public class UIMoveGuide : MonoBehaviour
{
    [SerializeField] GameObject m_objRight;
    [SerializeField] GameObject m_objLeft;

    void Awake()
    {
        NLib.Console.assert(null != m_objRight);
        NLib.Console.assert(null != m_objLeft);
    }

    public void refresh()
    {
        if (NLib.NonMonoSingleton<User>.instance.userInfo.isShowedMoveGuide)
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }

            return;
        }

        PlayScene playScene;
        if (NLib.MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene))
        {
            // The flag is set before this refresh draws its arrows, so the arrows still show now
            // and later refreshes hide the guide.
            if (NLib.NonMonoSingleton<User>.instance.userTutorial.isCompleted((int)eTutorialProgress.Charged))
            {
                NLib.NonMonoSingleton<User>.instance.userInfo.isShowedMoveGuide = true;
            }

            Player player = playScene.fishingMgr.player;

            // At x 0 only the right arrow shows; at moveEndPosX only the left arrow shows;
            // anywhere between, both show. Each arrow is switched off before on, so it goes
            // through a fresh enable even when already active.
            if (player.position.x == 0f)
            {
                m_objLeft.SetActive(false);
                m_objRight.SetActive(false);
                m_objRight.SetActive(true);
            }
            else if(player.position.x == player.moveEndPosX)
            {
                m_objLeft.SetActive(false);
                m_objLeft.SetActive(true);
                m_objRight.SetActive(false);
            }
            else
            {
                m_objLeft.SetActive(false);
                m_objRight.SetActive(false);
                m_objLeft.SetActive(true);
                m_objRight.SetActive(true);
            }
        }
    }
}
