/*
 * Initializing this scene immediately redirects to the Start scene through the scene manager.
 */
using NLib;

public class MapEditorScene : GameScene {
	public MapEditorScene() {}

	protected override void initialize() {
		base.initialize();

		MonoSingleton<GameSceneManager>.instance.loadScene(eScene.Start, new GameLoadSceneData());
	}
}
