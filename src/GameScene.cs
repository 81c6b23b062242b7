using UnityEngine;
using NLib;
using NLib.Loading;

/// <summary>
/// Base of every scene root. It registers itself as the current scene, takes the load data the
/// scene was loaded with and initializes its UIScene. A scene reached through a loading container
/// calls loadDone() once it is ready, which lets the loading screen hide.
/// </summary>
public class GameScene : MonoBehaviour
{
    LoadSceneData m_loadSceneData;
    UIScene m_uiScene;

    public LoadSceneData loadSceneData
    {
        get { return m_loadSceneData; }
    }

    void Start()
    {
        initialize();
    }

    protected virtual void initialize()
    {
        GameSceneManager sceneMgr = MonoSingleton<GameSceneManager>.instance;
        sceneMgr.setCurrentScene(this);
        m_loadSceneData = sceneMgr.loadSceneData;

        UIScene uiScene = getUI<UIScene>();
        if (uiScene != null)
        {
            uiScene.initialize();
        }
    }

    /// <summary>
    /// The UIScene among the scene root's children, or else the one in the scene.
    /// </summary>
    public T getUI<T>() where T : UIScene
    {
        if (m_uiScene == null)
        {
            m_uiScene = GetComponentInChildren<UIScene>(true);
            if (m_uiScene == null)
            {
                m_uiScene = FindObjectOfType<UIScene>();
            }
        }
        return m_uiScene as T;
    }

    /// <summary>
    /// Reports the scene ready to the loading item that loaded it, if any.
    /// </summary>
    protected void loadDone()
    {
        GameLoadSceneData gameLoadSceneData = m_loadSceneData as GameLoadSceneData;
        if (gameLoadSceneData != null && gameLoadSceneData.loadDoneCallback != null)
        {
            gameLoadSceneData.loadDoneCallback(1f);
        }
    }
}
