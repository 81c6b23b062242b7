using NLib;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 레이아웃 그룹 생성 정보.
/// </summary>
public class UILayoutGroupCreateData
{
}

/// <summary>
/// 레이아웃 그룹.
/// </summary>
public class UILayoutGroup : UnityEngine.MonoBehaviour, System.IDisposable
{
	[SerializeField]
	private LayoutGroup	m_layoutGroup;

	private List<UILayoutGroupItem> m_items = new List<UILayoutGroupItem>();
	[SerializeField]
	private List<GameObject> m_itemPrefabs = new List<GameObject>();

	protected int itemCount { get { return m_items.Count; } }
	protected int itemPrefabCount { get { return m_itemPrefabs.Count; } }

	/// <summary>
	/// 초기화.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public virtual void initialize(UILayoutGroupCreateData createData)
	{
		Console.assert(m_layoutGroup != null);
	}

	/// <summary>
	/// 열거자.
	/// </summary>
	/// <returns> 열거자. </returns>
	public List<UILayoutGroupItem>.Enumerator getEnumerator()
	{
		return m_items.GetEnumerator();
	}

	/// <summary>
	/// 아이템을 추가한다.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public T addItem<T>(UILayoutGroupItemCreateData createData) where T : UILayoutGroupItem
	{
		// The prefab index must be less than the number of prefabs; index 0 is the default for
		// create data that never sets it.
		Console.assert(createData.itemPrefabIndex < m_itemPrefabs.Count, "ItemPrefabIndex {0}", createData.itemPrefabIndex);
		GameObject newRow = GameObject.Instantiate(m_itemPrefabs[createData.itemPrefabIndex]);
		return addItem<T>(newRow, createData);
	}

	/// <summary>
	/// 아이템을 추가한다.
	/// </summary>
	/// <param name="item"> 리스트 아이템. </param>
	/// <param name="createData"> 아이템 생성 정보. </param>
	public T addItem<T>(GameObject item, UILayoutGroupItemCreateData createData) where T : UILayoutGroupItem
	{
		Console.assert(createData != null);

		// 부모를 설정한다.
		item.transform.SetParent(m_layoutGroup.transform);

		// 스케일을 설정한다.
		item.transform.localScale = Vector3.one;
		Vector3 localPosition = item.transform.localPosition;
		localPosition.z = 0.0f;
		item.transform.localPosition = localPosition;

		// 형재 위치를 변경한다.
		item.transform.SetSiblingIndex(m_items.Count + 1);

		// 생성 정보를 설정한다.
		createData.parent = this;

		T newItem = item.GetComponent<T>();
		Console.assert(newItem != null);
		// The item must be initialized before it is added to the list, so a refresh that runs
		// during initialize never sees a half-built list.
		newItem.initialize(createData);

		m_items.Add(newItem);

		return newItem;
	}

	public int getIndex(UILayoutGroupItem item)
    {
		for(int i = 0; i < m_items.Count; i++)
        {
			if(m_items[i] == item)
            {
				return i;
            }
        }

		return -1;
    }

	/// <summary>
	/// 자식 오브젝트를 설정한다.
	/// </summary>
	/// <param name="item"> 아이템. </param>
	public void setChild(UILayoutGroupItem item, int index = -1)
	{
        if (item == null)
        {
            return;
        }

		item.transform.SetParent(m_layoutGroup.transform);

		if (index < 0)
		{
			// A negative index puts the item at the end; otherwise the index must be within the
			// list's range for Insert.
			item.transform.SetSiblingIndex(m_items.Count);
			m_items.Add(item);
		}
		else
		{
			item.transform.SetSiblingIndex(index);
			m_items.Insert(index, item);
		}

		sort();
	}

	/// <summary>
	/// 자식 오브젝트를 제거한다.
	/// </summary>
	/// <param name="item"> 아이템. </param>
	/// <returns> 제거 성공 여부. </returns>
	public bool removeChild(UILayoutGroupItem item)
	{
		if (null == item)
		{
			return false;
		}

		if (m_items.Remove(item))
		{
			// This only detaches the item; unlike removeItem, it does not destroy the object.
			item.transform.SetParent(null);
			sort();
			return true;
		}

		return false;
	}

	/// <summary>
	/// 정렬.
	/// </summary>
	protected void sort()
	{
		for (int i = 0; i < m_items.Count; ++i)
		{
			// Keeps the hierarchy order equal to the list order so the layout draws items in list
			// order.
			m_items[i].transform.SetSiblingIndex(i);
		}
	}

	/// <summary>
	/// 아이템을 삭제한다.
	/// </summary>
	/// <param name="item"> 아이템. </param>
	/// <returns> 삭제 성공 여부. </returns>
	public bool removeItem(UILayoutGroupItem item)
	{
		if (null == item)
		{
			return false;
		}

		if (m_items.Remove(item))
		{
			item.Dispose();
			sort();
			return true;
		}

		return false;
	}

	public void removeAll()
    {
		// Goes backward because removeItem shrinks the list while the loop runs.
		for(int i = m_items.Count - 1; 0 <= i; --i)
        {
			removeItem(m_items[i]);
		}
    }

	/// <summary>
	/// 아이템 프리팹 리스트 인덱스의 아이템 사이즈를 반환한다.
	/// </summary>
	/// <param name="itemPrefabIndex"> 아이템 프리팹 리스트 인덱스. </param>
	/// <returns> 아이템 사이즈. </returns>
	public Vector2 getItemSize(int itemPrefabIndex)
	{
		if (itemPrefabIndex < 0 || m_itemPrefabs.Count <= itemPrefabIndex)
		{
			return Vector2.zero;
		}

		// Returns the prefab's design size; a bad index gives zero instead of throwing.
		return m_itemPrefabs[itemPrefabIndex].GetComponent<RectTransform>().sizeDelta;
	}

	/// <summary>
	/// 전체 갱신.
	/// </summary>
	public virtual void refresh()
	{
		for(int i = 0; i < m_items.Count; ++i)
		{
			m_items[i].refresh();
		}
	}

	/// <summary>
	/// 가로 레이아웃을 설정한다.
	/// </summary>
	public void setLayoutHorizontal()
	{
		m_layoutGroup.SetLayoutHorizontal();
	}

	/// <summary>
	/// 세로 레이아웃을 설정한다.
	/// </summary>
	public void setLayoutVertical()
	{
		m_layoutGroup.SetLayoutVertical();
	}


	/// <summary>
	/// 가로 레이아웃 계산을 수행한다.
	/// </summary>
	public void calculateLayoutInputHorizontal()
	{
		m_layoutGroup.CalculateLayoutInputHorizontal();
	}

	/// <summary>
	/// 세로 레이아웃 계산을 수행한다.
	/// </summary>
	public void calculateLayoutInputVertical()
	{
		m_layoutGroup.CalculateLayoutInputVertical();
	}

	/// <summary>
	/// Do Dispose.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
	}

	/// <summary>
	/// Dispose.
	/// </summary>
	/// <param name="disposing"> 관리형 리소스 여부. </param>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Destroys every item's GameObject and empties the list; the group itself stays.
			m_items.ForEach((UILayoutGroupItem x) => { x.Dispose(); });
			m_items.Clear();
		}
	}
}
