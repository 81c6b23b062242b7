/*
 * Runs a fishing map whose Fish and Chest objects are already placed under it. initialize must run
 * fish, chest and culling setup in that order, since the culling arrays are sized from the fish
 * dictionary. Every fish aims at the player's hook and starts inactive; a CullingGroup on the main
 * camera, one sphere per fish, then switches fish on and off through cullFish. update advances
 * only active fish and copies their positions back into the spheres.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FishingFieldMap : FieldMap
{
    private CullingGroup cullingGroup;
    /// <summary>
    /// Indexed like bounds, so a culling event's index finds its fish.
    /// </summary>
    private Fish[] m_cullFishes;
    private BoundingSphere[] bounds;
    private Dictionary<int, Fish> m_fishes = new Dictionary<int, Fish>();
    private Dictionary<int, Chest> m_chests = new Dictionary<int, Chest>();

    public override void initialize()
    {
        base.initialize();

        initializeFish();
        initializeChest();
        initializeCulling();
    }

    public Fish getFish(int uid)
    {
        Fish fish;
        if(m_fishes.TryGetValue(uid, out fish))
        {
            return fish;
        }
        return null;
    }

    public Chest getChest(int uid)
    {
        Chest chest;
        if (m_chests.TryGetValue(uid, out chest))
        {
            return chest;
        }
        return null;
    }

    /// <summary>
    /// Affects every fish with the summon table id, active or not.
    /// </summary>
    public void setActiveSummon(int summonTableId, bool active)
    {
        var enumerator = m_fishes.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var fish = enumerator.Current.Value;
            if (fish.summonTableId == summonTableId)
            {
                fish.setActiveSummon(active);
            }
        }
    }

    private void initializeFish()
    {
        FishHook hook = NLib.MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>().fishingMgr.player.fishHook;
        NLib.Console.assert(hook != null);

        var fishes = new List<Fish>();
        // The true argument also collects inactive fish, so hidden ones are managed too.
        GetComponentsInChildren<Fish>(true, fishes);
        for (int i = 0; i < fishes.Count; ++i)
        {
            var createData = new FishCreateData();
            createData.target = hook;
            createData.createType = Fish.eCreateType.None;

            fishes[i].transform.rotation = UnityEngine.Quaternion.identity;
            fishes[i].initialize(createData);
            fishes[i].gameObject.SetActive(false);

            var fsData = NLib.MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork((int)eScheduleType.Fishing, fishes[i].uid);
            // A fish with a pending Fishing schedule entry is not set to Patrol and keeps whatever
            // state initialize gave it.
            if (fsData == null)
            {
                fishes[i].setStateCase(global::Fish.eState.Patrol);
            }
            
            // Fish uids must be unique: Dictionary.Add throws on a repeated key.
            m_fishes.Add(fishes[i].uid, fishes[i]);
        }

        NLib.Console.trace("Init Fish Count : " + m_fishes.Count);
    }

    private void initializeChest()
    {
        var chests = new List<Chest>();
        GetComponentsInChildren<Chest>(true, chests);
        for (int i = 0; i < chests.Count; ++i)
        {
            chests[i].initialize();
            // Gives each chest a small random tilt between -5 and 5 degrees on each axis.
            chests[i].root.eulerAngles = new UnityEngine.Vector3(NLib.SystemRandom.range(-5, 5), NLib.SystemRandom.range(-5, 5), NLib.SystemRandom.range(-5, 5));

            var fsData = NLib.MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork((int)eScheduleType.OpenChest, chests[i].uid);
            // A chest with a pending OpenChest schedule entry is hidden; others keep their current
            // active state.
            if (fsData != null)
            {
                chests[i].gameObject.SetActive(false);
            }
            m_chests.Add(chests[i].uid, chests[i]);
        }
    }

    void initializeCulling()
    {
        cullingGroup = new CullingGroup();
        cullingGroup.targetCamera = Camera.main;
        cullingGroup.SetDistanceReferencePoint(Camera.main.transform);

        m_cullFishes = new Fish[m_fishes.Count];
        bounds = new BoundingSphere[m_fishes.Count];
        int index = 0;
        var enumerator = m_fishes.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // Every fish gets the same 2-unit radius; positions are refreshed in update.
            bounds[index].radius = 2f;
            m_cullFishes[index] = enumerator.Current.Value;
            bounds[index].position = m_cullFishes[index].cachedTransform.position;
            ++index;
        }

        cullingGroup.SetBoundingSpheres(bounds);           // 등록한 바운딩 스피어를 추가
        cullingGroup.SetBoundingSphereCount(bounds.Length);
        cullingGroup.onStateChanged = onChange;
    }

    void onChange(CullingGroupEvent ev)
    {
        if (DebugSettings.instance.isDebugMode)
        {
            cullFish(ev);
            cullFish(ev);
        }
        else
        {
            cullFish(ev);
        }
    }

    private void cullFish(CullingGroupEvent ev)
    {
        var fish = m_cullFishes[ev.index];
        if (fish != null)
        {
            // A competing fish is left exactly as it is, whether visible or not.
            if (fish.getCurStateCase() == Fish.eState.Compete)
            {
                return;
            }

            fish.gameObject.SetActive(ev.isVisible);

            if (fish.getCurStateCase() == Fish.eState.Patrol)
            {
                // A patrolling fish at or above y 0 stays active even off screen. Below 0 it is
                // shown and switched to Follow only if bait HP remains and canFollow agrees;
                // otherwise it keeps the visibility set above, so off screen with 0 bait HP it
                // stays hidden.
                if(0f <= fish.cachedTransform.position.y)
                {
                    if (!fish.gameObject.activeSelf)
                    {
                        fish.gameObject.SetActive(true);
                    }
                }
                else if (0 < NLib.NonMonoSingleton<User>.instance.userStatus.curBaitHp && fish.canFollow())
                {
                    if (!fish.gameObject.activeSelf)
                    {
                        fish.gameObject.SetActive(true);
                    }

                    fish.setStateCase(Fish.eState.Follow);
                }
            }
            else
            {
                // Any state other than Patrol or Compete forces the fish active regardless of
                // visibility.
                if (!fish.gameObject.activeSelf)
                {
                    fish.gameObject.SetActive(true);
                }
            }
        }
    }

    public override void update()
    {
        // index follows the same enumeration position initializeCulling used to fill bounds, so
        // m_fishes must not gain or lose entries after initialization.
        int index = 0;
        var enumerator = m_fishes.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var fish = enumerator.Current.Value;
            // Inactive fish are neither updated nor moved, so their spheres stay where they were
            // last seen.
            if (fish.gameObject.activeSelf)
            {
                fish.update();
                bounds[index].position = fish.cachedTransform.position;
            }
            ++index;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (cullingGroup != null)
            {
                cullingGroup.onStateChanged -= onChange;
                cullingGroup.Dispose();
                // Nulling the group lets a second call, such as from OnDestroy, skip this block.
                cullingGroup = null;
            }

            base.Dispose(disposing);
        }
    }

    void OnDestroy()
    {
        // Runs the same cleanup when Unity destroys the object without an explicit Dispose.
        Dispose(true);
    }
}
