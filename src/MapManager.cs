/*
 * Owns the current field map and background map under this object and swaps them between fishing
 * maps and aquariums. setMap and setAquarium dispose whatever is loaded, instantiate the new map
 * from resources and initialize it; the caller then drives the field through update and the
 * background through lateUpdate.
 */
using UnityEngine;
using NLib;

/// <summary>
/// 게임 인게임 관리자.
/// </summary>
public class MapManager : MonoBehaviour, System.IDisposable
{
    private FieldMap m_fieldMap;
    private BgMap m_bgMap;

    public void initialize()
    {
    }

    public Rect getFieldArea()
    {
        if (m_fieldMap != null)
        {
            return m_fieldMap.fieldArea;
        }
        
        // With no field map loaded the area is an empty Rect at the origin with zero size.
        return new Rect();
    }

    public T getFieldMap<T>() where T : FieldMap
    {
        if (m_fieldMap != null)
        {
            // Returns null both when nothing is loaded and when the loaded map is another FieldMap
            // subclass.
            if (m_fieldMap is T)
            {
                return m_fieldMap as T;
            }
            return null;
        }
        return null;
    }

    public void setMap(int mapId)
    {
        if(m_fieldMap != null)
        {
            m_fieldMap.Dispose();
        }

        if(m_bgMap != null)
        {
            m_bgMap.Dispose();
        }

        MapRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<MapRow>(eTable.Map, mapId);
        // A table map always loads as a FishingFieldMap together with its background.
        m_fieldMap = NLib.MonoSingleton<ResourceManager>.instance.instantiate<FishingFieldMap>(row.fishMapResId, transform);
        m_bgMap = NLib.MonoSingleton<ResourceManager>.instance.instantiate<BgMap>(row.bgMapResId, transform);
        m_fieldMap.initialize();
        m_bgMap.initialize();
    }

    public void setAquarium(int aquariumId)
    {
        if (m_fieldMap != null)
        {
            m_fieldMap.Dispose();
        }

        if (m_bgMap != null)
        {
            // The old background is disposed, and no new one is created for an aquarium.
            m_bgMap.Dispose();
            m_bgMap = null;
        }

        var aquariumFieldMap = NLib.MonoSingleton<ResourceManager>.instance.instantiate<AquariumFieldMap>("Map/AquariumFieldMap/AquariumFieldMap", transform);
        m_fieldMap = aquariumFieldMap;
        aquariumFieldMap.initialize();
        aquariumFieldMap.setMap(aquariumId);
    }

    public void removeAquariumFish(int slotUID)
    {
        // Valid only while an aquarium is loaded: the as-cast yields null for any other field map.
        var aquariumFieldMap = m_fieldMap as AquariumFieldMap;
        aquariumFieldMap.removeFish(slotUID);
    }

    public void update()
    {
        if(m_fieldMap != null)
            m_fieldMap.update();
    }

    public void lateUpdate()
    {
        if (m_bgMap != null)
            m_bgMap.update();
    }

    public void Dispose()
    {
        if (m_fieldMap != null)
        {
            m_fieldMap.Dispose();
        }

        if (m_bgMap != null)
        {
            m_bgMap.Dispose();
        }
    }
}
