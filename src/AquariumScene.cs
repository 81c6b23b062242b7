using NLib;
using UnityEngine;

/// <summary>
/// The aquarium scene (AquariumLoadSceneData.aquariumId): the aquarium's fish swim in the map and
/// its UI lists the slots and the safe. Filling the aquarium on entry comes with the aquarium
/// issue; for now the scene reports itself ready.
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

    protected override void initialize()
    {
        base.initialize();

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
