// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine): a scene is made by the host from its <name>Scene class.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => World.requestScene(sceneName);
		public static void LoadScene(string sceneName, LoadSceneMode mode) => World.requestScene(sceneName);

		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation { m_done = false };
			World.requestScene(sceneName);
			if (World.s_pendingScene == null) op.finish();
			else Host.afterScene(op.finish);
			return op;
		}

		public static Scene GetActiveScene() => new Scene(World.s_sceneName);
	}

	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal Scene(string name) { this.name = name; }
		public string name { get; }
		public bool isLoaded => name == World.s_sceneName;
	}
}
