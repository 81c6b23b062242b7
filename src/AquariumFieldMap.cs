/*
 * Fills a field map with the fish in one of the user's aquariums and keeps them running. setMap
 * walks the aquarium's slots, pops a pooled Fish for each occupied one, initializes it as an
 * aquarium fish tagged with the slot's uid and sets it patrolling; update then advances every
 * tracked fish each frame. removeFish and Dispose both dispose fish out of the same list, and
 * Dispose does so before the base class destroys the map object.
 */
using System.Collections.Generic;

public class AquariumFieldMap : FieldMap
{
    private List<Fish> m_fishes = new List<Fish>();

    public override void initialize()
    {
        base.initialize();
    }

    public void setMap(int aquariumId)
    {
        FishTable table = NLib.NonMonoSingleton<GameTableManager>.instance.getTable<FishTable>(eTable.Fish);
        var enumerator = NLib.NonMonoSingleton<User>.instance.userAquarium.getSlotEnumerator(aquariumId);
        while (enumerator.MoveNext())
        {
            int fishId = enumerator.Current.Value.fishId;
            // A fishId of 0 or less marks an empty slot, which is skipped.
            if (0 < fishId)
            {
                string path = NLib.NonMonoSingleton<GameTableManager>.instance.getResourceFileName(table.getRow<FishRow>(fishId).resId);
                // The pool is keyed by the resource's file name alone: Path.GetFileName turns a
                // path like "a/b/c" into "c".
                Fish fish = NLib.MonoSingleton<GamePoolManager>.instance.pop<Fish>(System.IO.Path.GetFileName(path));
                fish.transform.rotation = UnityEngine.Quaternion.identity;
                var createData = new FishCreateData();
                createData.createType = Fish.eCreateType.Aquarium;
                createData.slotFishUID = enumerator.Current.Value.uid;
                fish.initialize(createData);
                fish.setStateCase(Fish.eState.Patrol);
                // Each call appends without clearing m_fishes, so a second call on the same map
                // would track the slots' fish twice.
                m_fishes.Add(fish);
            }
        }
    }

    public override void update()
    {
        for (int i = 0; i < m_fishes.Count; ++i)
        {
            m_fishes[i].update();
        }
    }

    public void removeFish(int slotUID)
    {
        for (int i = 0; i < m_fishes.Count; ++i)
        {
            if (m_fishes[i].slotFishUID == slotUID)
            {
                m_fishes[i].Dispose();
                m_fishes.Remove(m_fishes[i]);
                // Stop at the first match; the list has just shrunk, so index i now points at the
                // next fish.
                break;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            foreach(var fish in m_fishes)
            {
                fish.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
