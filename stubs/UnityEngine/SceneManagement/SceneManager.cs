// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine): a scene is made by the host from its <name>Scene class.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => World.requestScene(sceneName);
	}
}
