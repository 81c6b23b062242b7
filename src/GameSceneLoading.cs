/*
 * Supplies the game's loading screens and loading steps to the NLib loading framework. The two
 * containers create different loading UI prefabs from their resource paths. GameLoadingItem is a
 * step that stays open until done is called: run sets GameSceneManager's isUILoading flag and
 * stores the progress callback, and a coroutine started by done reports full progress, clears the
 * flag and then fires the done callback. The two scene items dispose the text counter and game UI
 * managers, then hand the scene load to GameSceneManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NLib;
using NLib.Loading;


public class GameSceneLoadingContainer : LoadingContainer
{
	protected override UILoading loadLoadingUI()
	{
		return MonoSingleton<ResourceManager>.instance.instantiate<GameSceneUILoading>("UI/UILoading/UISceneLoading");
	}
}

public class GameLoadingContainer : LoadingContainer
{
	protected override UILoading loadLoadingUI()
	{
		return MonoSingleton<ResourceManager>.instance.instantiate<GameUILoading>("UI/UILoading/UILoading");
	}
}

public class GameLoadingItem : LoadingItem
{
	System.Action<float> m_callback;
	System.Action m_doneCallback;
	bool m_isDone;
	/// <summary>
	/// Polls once per frame until run has stored the progress callback and done has set the flag,
	/// so done may be called before run; clearing the flag means completion is reported only once.
	/// </summary>
	IEnumerator coWaitDone()
    {        
		while(true)
        {
			if (m_callback != null && m_isDone)
			{
				m_callback(1f);
				m_isDone = false;
				MonoSingleton<GameSceneManager>.instance.isUILoading = false;
				if(m_doneCallback != null)
				{
					m_doneCallback();
				}
				yield break;
			}
			yield return null;
		}
    }
	public void done(System.Action doneCallback)
	{
		m_isDone = true;
		m_doneCallback = doneCallback;
		// The coroutine runs on GameSceneManager, so it depends on that object staying active
		// until the step finishes.
		MonoSingleton<GameSceneManager>.instance.StartCoroutine(coWaitDone());
	}
	public override void run(System.Action<float> callback)
	{
		MonoSingleton<GameSceneManager>.instance.isUILoading = true;
		m_callback = callback;
	}
}

/**
* 씬로딩. 로딩씬 로드 이후 로드시 
*/
public class GameLoadingItemLoadScene : LoadingItemLoadScene
{
	public GameLoadingItemLoadScene(string sceneName, GameLoadSceneData loadSceneData)
		: base(sceneName, loadSceneData)
	{
		
	}
	public override void run(System.Action<float> callback)
	{
		// Both managers are disposed before the load starts.
		MonoSingleton<TextCounterManager>.instance.Dispose();
		MonoSingleton<GameUIManager>.instance.Dispose();
		// A GameLoadSceneData receives the progress callback, to be called when the load finishes;
		// any other data, or null, reports full progress right after loadScene returns.
		if(loadSceneData != null && loadSceneData is GameLoadSceneData)
		{
			GameLoadSceneData gameLoadSceneData = loadSceneData as GameLoadSceneData;
			gameLoadSceneData.loadDoneCallback = callback;
			MonoSingleton<GameSceneManager>.instance.loadScene(sceneName, loadSceneData);
		} 
		else
		{
			MonoSingleton<GameSceneManager>.instance.loadScene(sceneName, loadSceneData);
			if (callback != null)
			{
				callback(1);
			}
		}
	}
}

/**
* 씬로딩. 로딩씬 로드 이후 로드시 
*/
public class GameLoadingItemAsyncLoadScene : LoadingItemLoadScene
{
	public GameLoadingItemAsyncLoadScene(string sceneName, GameLoadSceneData loadSceneData)
		: base(sceneName, loadSceneData)
	{

	}
	public override void run(System.Action<float> callback)
	{
		MonoSingleton<TextCounterManager>.instance.Dispose();
		MonoSingleton<GameUIManager>.instance.Dispose();
		// The progress callback goes straight to asyncLoadScene, which decides when it fires.
		MonoSingleton<GameSceneManager>.instance.asyncLoadScene(sceneName, callback, loadSceneData);
	}
}
