using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using NLib;
using NLib.Loading;

/// <summary>
/// Loads scenes by name (eScene) and knows the current scene, its name and the one before it.
/// The load data passed to a load is kept for the new scene, which reads it when it registers.
/// </summary>
public class GameSceneManager : MonoSingleton<GameSceneManager>
{
    GameScene m_currentScene;
    string m_currentSceneName;
    string m_loadingSceneName;
    string m_prevSceneName;
    LoadSceneData m_loadSceneData;

    public bool isLoading { get; set; }
    public bool isUILoading { get; set; }

    public string prevSceneName
    {
        get { return m_prevSceneName; }
    }

    public LoadSceneData loadSceneData
    {
        get { return m_loadSceneData; }
    }

    public void loadScene(string sceneName, LoadSceneData loadSceneData)
    {
        m_prevSceneName = m_currentSceneName;
        m_loadingSceneName = sceneName;
        m_loadSceneData = loadSceneData;
        m_currentScene = null;
        m_currentSceneName = null;

        MonoSingleton<GameUIManager>.instance.Dispose();
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// Loads on the next frame and reports progress 0 before and 1 once the scene is loaded.
    /// </summary>
    public void asyncLoadScene(string sceneName, Action<float> progress, LoadSceneData loadSceneData)
    {
        StartCoroutine(coAsyncLoadScene(sceneName, progress, loadSceneData));
    }

    IEnumerator coAsyncLoadScene(string sceneName, Action<float> progress, LoadSceneData loadSceneData)
    {
        if (progress != null)
            progress(0f);
        yield return null;

        loadScene(sceneName, loadSceneData);
        yield return null;

        if (progress != null)
            progress(1f);
    }

    /// <summary>
    /// Called by a GameScene when it starts. A scene that was not loaded through loadScene (the
    /// first one) is named after its class without the "Scene" suffix.
    /// </summary>
    public void setCurrentScene(GameScene scene)
    {
        m_currentScene = scene;
        if (m_loadingSceneName != null)
        {
            m_currentSceneName = m_loadingSceneName;
            m_loadingSceneName = null;
        }
        else
        {
            string typeName = scene.GetType().Name;
            m_currentSceneName = typeName.EndsWith("Scene") ? typeName.Substring(0, typeName.Length - 5) : typeName;
        }
    }

    public bool isCurrentScene(string sceneName)
    {
        return m_currentScene != null && m_currentSceneName == sceneName;
    }

    public T getCurrentScene<T>() where T : GameScene
    {
        if (m_currentScene == null)
            return null;
        return m_currentScene as T;
    }

    public bool tryGetCurrentScene<T>(string sceneName, out T scene) where T : GameScene
    {
        scene = isCurrentScene(sceneName) ? getCurrentScene<T>() : null;
        return scene != null;
    }

    public T getCurrentUI<T>() where T : UIScene
    {
        if (m_currentScene == null)
            return null;
        return m_currentScene.getUI<T>();
    }
}
