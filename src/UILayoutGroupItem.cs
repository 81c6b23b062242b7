using System;
using UnityEngine;

/// <summary>
/// 레이아웃 그룹 생성 정보.
/// </summary>
public class UILayoutGroupItemCreateData
{
	// 레이아웃 그룹.
	public UILayoutGroup parent;

	// 아이템 프리팹 리스트 인덱스
	public int itemPrefabIndex;
}

/// <summary>
/// 레이아웃 그룹 아이템.
/// </summary>
public class UILayoutGroupItem : MonoBehaviour, IDisposable
{
	// 부모
	protected UILayoutGroup m_parent;

	/// <summary>
	/// 초기화.
	/// </summary>
	/// <param name="createData"> 생성 정보. </param>
	public virtual void initialize(UILayoutGroupItemCreateData createData)
	{
		// Null create data leaves the parent unset, so removal through the parent later cannot
		// work.
		if (createData != null)
		{
			m_parent = createData.parent;
		}
	}

	/// <summary>
	/// Do Dispose.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
	}

	/// <summary>
	/// 클릭 이벤트.
	/// </summary>
	public virtual void onClick()
	{
	}

	/// <summary>
	/// 전체 갱신.
	/// </summary>
	public virtual void refresh()
	{

    }

    /// <summary>
    /// Dispose.
    /// </summary>
    /// <param name="disposing"> 관리형 리소스 여부. </param>
    protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			// Destroy takes effect at the end of the frame, so the object still exists for the
			// rest of this frame.
			GameObject.Destroy(gameObject);
		}
	}
}
