/*
 * Guides the player's first sideways move. After the base fade-in, a coroutine runs every frame,
 * switching the left and right hint objects by the player's x position until x reaches 2. It then
 * resets the move touch panel, posts a message to refresh the move-end trigger, records completion
 * and fades out. Outside the play scene it does nothing.
 */
using NLib;
using System.Collections;
using UnityEngine;

public class MoveTutorial : Tutorial
{
    [SerializeField]
    private GameObject m_objLeft = null;
    [SerializeField]
    private GameObject m_objRight = null;

    private void Awake()
    {
        Console.assert(m_objLeft != null);
        Console.assert(m_objRight != null);
    }

    public override void initialize(TutorialCreateData createData)
    {
        base.initialize(createData);
    }

    protected override void begin()
    {
        StartCoroutine(coUpdate());
    }

    IEnumerator coUpdate()
    {
        PlayScene scene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out scene))
        {
            Player player = scene.fishingMgr.player;
            var moveTouchPanel = scene.getUI<UIPlayScene>().uiMoveTouchPanel;
            // The comparisons are exact. Only an x of exactly 0 hides the left hint and shows the
            // right one, and an x equal to moveEndPosX hides the right hint. Any other x shows the
            // right hint and leaves the left as it was.
            while (player.position.x < 2f)
            {
                if (player.position.x == 0f)
                {
                    if (m_objLeft.activeSelf == true)
                        m_objLeft.SetActive(false);
                    if (m_objRight.activeSelf == false)
                        m_objRight.SetActive(true);
                }
                else if (player.position.x == player.moveEndPosX)
                {
                    if (m_objRight.activeSelf == true)
                        m_objRight.SetActive(false);
                }
                else
                {
                    if (m_objRight.activeSelf == false)
                        m_objRight.SetActive(true);
                }
                yield return null;
            }
            moveTouchPanel.reset();
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgRefreshMoveEndAreaTrigger());
            complete();
            close();
        }
        yield break;
    }
}
