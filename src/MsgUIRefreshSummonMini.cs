/*
 * Building this message without arguments immediately refreshes the play screen's summon mini
 * layout group.
 */
using NLib;

public class MsgUIRefreshSummonMini : Msg {
	public MsgUIRefreshSummonMini(int _priority, float _delay) : base(_priority, _delay) { }

	public MsgUIRefreshSummonMini() : base(0, 0) {
		UIPlayScene l_uiPlayScene = MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIPlayScene>();
		// Nothing happens unless the play UI is current.
		if(l_uiPlayScene != null) {
			l_uiPlayScene.uiPlayTop.uiSummonMiniLayoutGroup.refresh();
		}
	}
}
