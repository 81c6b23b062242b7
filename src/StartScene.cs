using UnityEngine;
using DG.Tweening;
using System;
using NLib;

public class StartScene : GameScene
{
    protected override void initialize()
    {
        base.initialize();

        NLib.Console.trace("Locale : " + UtilLocale.GetLanguageCode());

        // 초기화.
        MonoSingleton<GameUIManager>.instance.initialize( eTag.RootCanvas );

        // 모바일용 설정.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
#if UNITY_ANDROID
        Input.multiTouchEnabled = false;
#endif
        // PlayerPrefs값 초기화.
        GameSettings.instance.initialize();
        DebugSettings.instance.initialize();

        // 소셜.
        MonoSingleton<GameSocialManager>.instance.initialize();

        // 베터리 세이브 관련 초기화.
        VibrationManager.initialize();

        // 구글 로그인 시도.
        MonoSingleton<GameSocialManager>.instance.login( SocialPlatform.ePlatform.Google, (isSuccess, error) => {
            // 실패여도 일단 무시.
        });
        
        // 푸시알림 클리어.
        NotificationHelper.cancelAllNotify();
        
        loadScene();
    }
    
    private void loadScene()
    {
        MonoSingleton<TextCounterManager>.instance.Dispose();
        
        MonoSingleton<GameUIManager>.instance.Dispose();

        MonoSingleton<GameSceneManager>.instance.loadScene( eScene.Logo, new GameLoadSceneData() );
    }
}
