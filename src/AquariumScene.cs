using NLib;
using UnityEngine;

/// <summary>
/// The aquarium scene (AquariumLoadSceneData.aquariumId): the aquarium's fish swim in the map and
/// its UI lists the slots and the safe. The camera (tagged MainCamera) only blurs behind windows
/// here; it does not follow anything.
/// </summary>
public class AquariumScene : GameScene
{
    [SerializeField] private CameraController m_cameraController = null;
    [SerializeField] private MapManager m_mapMgr = null;

    public CameraController cameraController { get { return m_cameraController; } }
    public MapManager mapMgr { get { return m_mapMgr; } }

    private void Awake()
    {
        Console.assert(m_cameraController != null);
        Console.assert(m_mapMgr != null);
    }

    /// <summary>
    /// The base registers the scene and initializes its UI (slots, safe, area title); the fish are
    /// made after that, since they look the current scene up for the aquarium's area.
    /// </summary>
    protected override void initialize()
    {
        base.initialize();

        var aquariumData = loadSceneData as AquariumLoadSceneData;
        int aquariumId = aquariumData != null ? aquariumData.aquariumId : NonMonoSingleton<User>.instance.userInfo.curAquariumId;
        m_mapMgr.setAquarium(aquariumId);

        loadDone();
    }

    private void Update()
    {
        m_mapMgr.update();
    }

    private void OnDestroy()
    {
        m_mapMgr.Dispose();
    }
}
