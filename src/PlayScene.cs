using NLib;
using UnityEngine;

/// <summary>
/// The fishing scene: the player on the map, the camera, the time of day, and two state machines,
/// the play flow (intro, idle, leaving) and the fishing flow (fishingMgr). On entry it builds the
/// player, the map of the current map id, its day and music, applies the equipped items to the
/// hook, then shows the intro cartoon on a first run or goes Idle, and reports itself ready.
/// </summary>
public class PlayScene : GameScene
{
    [SerializeField] private Player m_player = null;
    [SerializeField] private PortAreaTrigger m_portAreaTrigger = null;
    [SerializeField] private CameraController m_cameraController = null;
    [SerializeField] private DayController m_dayController = null;
    [SerializeField] private MapManager m_mapMgr = null;

    private PlayStateMachine m_stateMachine;
    private FishingStateMachine m_fishingMgr;

    public FishingStateMachine fishingMgr { get { return m_fishingMgr; } }
    public CameraController cameraController { get { return m_cameraController; } }
    public DayController dayController { get { return m_dayController; } }
    public MapManager mapMgr { get { return m_mapMgr; } }

    private void Awake()
    {
        Console.assert(m_player != null);
        Console.assert(m_portAreaTrigger != null);
        Console.assert(m_cameraController != null);
        Console.assert(m_dayController != null);
        Console.assert(m_mapMgr != null);

        // Made before any Start runs, so messages sent while the scene starts find them.
        m_fishingMgr = new FishingStateMachine(this, m_player, m_portAreaTrigger);
        m_stateMachine = new PlayStateMachine(this);
    }

    /// <summary>The intro cartoon shown on a first run (its skip starts the Intro state).</summary>
    const string c_cartoonPath = "UI/UICartoon/UICartoon";

    protected override void initialize()
    {
        // Registers the scene (the map's fish look it up) and initializes the UI.
        base.initialize();

        var user = NonMonoSingleton<User>.instance;
        int mapId = user.userMap.curMapId;
        MapRow mapRow = NonMonoSingleton<GameTableManager>.instance.getRow<MapRow>(eTable.Map, mapId);

        m_player.initialize();
        m_mapMgr.setMap(mapId);
        m_dayController.initialize(mapId);
        m_dayController.dayEvaluate = MonoSingleton<GameSceneManager>.instance.prevSceneName == eScene.Aquarium ? user.userInfo.curDayEvaluate : mapRow.dayEvaluate;

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgRefreshHookEffectByVaildate());

        if (!user.userInfo.isShowCartoon)
        {
            MonoSingleton<SoundManager>.instance.play(eResource.BgmCartoon, SoundType.Bgm, 0f, 0f, true);
            MonoSingleton<ResourceManager>.instance.instantiate<UICartoon>(c_cartoonPath, getUI<UIPlayScene>().transform);
        }
        else
        {
            MonoSingleton<SoundManager>.instance.play(mapRow.bgmResId, SoundType.Bgm, 0f, 0f, true);
            setStateCase(PlayStateMachine.eCase.Idle);

            // Entered from the boot: a delivery that is waiting (or due) is offered, as the menu tutorial's close does.
            string prevScene = MonoSingleton<GameSceneManager>.instance.prevSceneName;
            if (prevScene == eScene.Logo || prevScene == eScene.LoadData)
                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgOpenReserveWindow());
        }

        loadDone();
    }

    private void Update()
    {
        m_mapMgr.update();
        m_stateMachine.update();
        m_fishingMgr.update();
    }

    private void LateUpdate()
    {
        m_mapMgr.lateUpdate();
    }

    private void OnDestroy()
    {
        m_mapMgr.Dispose();
    }

    public void setStateCase(PlayStateMachine.eCase state, params object[] args)
    {
        m_stateMachine.setCase((int)state, args);
    }

    /// <summary>
    /// None until a state is set.
    /// </summary>
    public PlayStateMachine.eCase getCurStateCase()
    {
        return m_stateMachine.curType < 0 ? PlayStateMachine.eCase.None : (PlayStateMachine.eCase)m_stateMachine.curType;
    }
}
