/// <summary>
/// Create data for one summon list item, giving its table row id.
/// </summary>
public class UISummonLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	public int tableId;		//!< 테이블 아이디.
}
