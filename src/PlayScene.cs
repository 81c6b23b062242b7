using NLib;
using UnityEngine;

/// <summary>
/// The fishing scene: the player on the map, the camera, the time of day, and two state machines,
/// the play flow (intro, idle, leaving) and the fishing flow (fishingMgr). Building the world on
/// entry (player, map, day, sound, UI, first state) comes with the play issue; for now the scene
/// makes its state machines and reports itself ready.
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
        m_fishingMgr = new FishingStateMachine(m_player, m_portAreaTrigger);
        m_stateMachine = new PlayStateMachine(this);
    }

    protected override void initialize()
    {
        base.initialize();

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
