/*
 * Plays a map fly-over in the play scene. The window panel fades in, then the player's default
 * camera dummy follows the current map's observe path while the player's tweener is paused. When
 * the path ends, the camera position is restored, the main panel returns, the panel fades out and
 * the window closes immediately. Outside a PlayScene, only the base setup runs.
 */
using DG.Tweening;
using NLib;
using UnityEngine;

public class UIObserveMapWindow : UIGameWindow
{
	System.Action m_closeCallback;
    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);
        var data = createData as UIGameWindowCreateData;
		// Stored so the final fade-out can pass it to onCloseImmediate.
		m_closeCallback = data.closeCallback;
		PlayScene playScene;
		if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
		{
			TweenHelper.fadeCanvasGroup(m_windowTransform.gameObject, 0.0f, 1.0f, 1.0f, true, Ease.Linear, null, () =>
			{
				playScene.fishingMgr.player.pauseTwenner();
				MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveMainPanel(false, false));
				var defaultCameraDummy = playScene.fishingMgr.player.defaultCameraDummy;
				// Saved so the camera dummy can be put back when the path completes.
				var defaultPos = defaultCameraDummy.position;
				// A temporary root at the camera's start position, so the path instantiated under
				// it runs from there.
				var pathRootDummy = new GameObject("ObserveFishPathRootDummy");
				pathRootDummy.transform.position = defaultPos;
				var mapRow = NonMonoSingleton<GameTableManager>.instance.getRow<MapRow>((int)eTable.Map, NonMonoSingleton<User>.instance.userMap.curMapId);
				var path = MonoSingleton<ResourceManager>.instance.instantiate<DOTweenPath>(mapRow.observeMapPathResId, pathRootDummy.transform);
				path.tween.OnUpdate(() =>
				{
					// Each tween update copies the path object's position onto the camera dummy.
					defaultCameraDummy.position = path.transform.position;
				}).OnComplete(() =>
				{
					defaultCameraDummy.position = defaultPos;
					playScene.fishingMgr.player.resumeTwenner();
					MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveMainPanel(true, false));
					Destroy(pathRootDummy);
					TweenHelper.fadeCanvasGroup(m_windowTransform.gameObject, 1.0f, 0.0f, 0.5f, true, Ease.Linear, null, () =>
					{
						// Closes directly through the base, skipping UIGameWindow's own fade-close
						// because the panel is already faded out.
						onCloseImmediate(m_closeCallback, 0.0f);
					}, 0.0f);
				});
				path.DOPlay();
			}, 0.0f);
		}
    }
}
