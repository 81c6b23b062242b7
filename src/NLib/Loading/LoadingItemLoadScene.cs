namespace NLib.Loading
{
    /// <summary>
    /// A loading job that loads a scene with its load data.
    /// </summary>
    public abstract class LoadingItemLoadScene : LoadingItem
    {
        string m_sceneName;
        LoadSceneData m_loadSceneData;

        public LoadingItemLoadScene(string sceneName, LoadSceneData loadSceneData)
        {
            m_sceneName = sceneName;
            m_loadSceneData = loadSceneData;
        }

        public string sceneName
        {
            get { return m_sceneName; }
        }

        public LoadSceneData loadSceneData
        {
            get { return m_loadSceneData; }
        }
    }
}
