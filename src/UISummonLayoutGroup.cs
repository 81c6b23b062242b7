/// <summary>
/// Builds a summon list: the create data carries a map table id, and initialize stores it, then
/// adds one item per SummonTable row for that map, passing each row's id.
/// </summary>
public class UISummonLayoutGroupCreateData : UILayoutGroupCreateData
{
	public int mapTableId;				//!< 맵 테이블 아이디.
}

//! 소환.
public class UISummonLayoutGroup : UILayoutGroup
{
	public override void initialize(UILayoutGroupCreateData createData)
	{
		base.initialize(createData);
		// createData must be a UISummonLayoutGroupCreateData; otherwise the as-cast yields null
		// and reading mapTableId throws.
		var summonCreateData = createData as UISummonLayoutGroupCreateData;
		m_mapTableId = summonCreateData.mapTableId;
		addItems();
	}

	//! 아이템 추가하기.
	void addItems()
	{
		var summonTable = NLib.NonMonoSingleton<GameTableManager>.instance.getTable<SummonTable >();
		var row = summonTable.getMapByRowsEnumerator(m_mapTableId);
		while( row.MoveNext() == true )
		{
			var createData = new UISummonLayoutGroupItemCreateData();
			createData.tableId = row.Current.id;
			addItem<UISummonLayoutGroupItem>(createData);
		}
	}	

	int m_mapTableId = 0; //!< 맵 테이블 아이디.
}
