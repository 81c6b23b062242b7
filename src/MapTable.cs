/*
 * Map definitions. Each row holds resource ids for the fish map, background, day, background music
 * and observe path, along with a name string id, a price, an unlock fish id, a day value, two icon
 * names and an active flag. MapTable adds nothing to the base table.
 */
using NLib;

public class MapRow : TableRow
{
    int m_fishMapResId;
    public int fishMapResId
    {
        get { return m_fishMapResId; }
    }

    int m_bgMapResId;
    public int bgMapResId
    {
        get { return m_bgMapResId; }
    }

    int m_dayResId;
    public int dayResId
    {
        get { return m_dayResId; }
    }

    int m_mapNameId;
    public int mapNameId
    {
        get { return m_mapNameId; }
    }

    int m_price;
    public int price
    {
        get { return m_price; }
    }

    int m_openConditionFishId;
    public int openConditionFishId
    {
        get { return m_openConditionFishId; }
    }

    int m_bgmResId;
    public int bgmResId
    {
        get { return m_bgmResId; }
    }

    int m_observeMapPathResId;
    public int observeMapPathResId
    {
        get { return m_observeMapPathResId; }
    }
	
	float m_dayEvaluate;
	public float dayEvaluate
	{
		get{ return m_dayEvaluate; }
	}

	string m_iconName;
	public string iconName
	{
		get{ return m_iconName; }
	}

	string m_iconMiniName;
	public string iconMiniName
	{
		get{ return m_iconMiniName; }
	}

    bool m_active;
    public bool active
    {
        get { return m_active; }
    }

    public override void parse(string[] cells, ref int i)
    {

        // After the base columns, cells are read in a fixed order that must match the file's
        // column order; inserting a field here shifts every later column by one.
        base.parse(cells, ref i);

        m_fishMapResId = toInt(cells, ref i);
        m_bgMapResId = toInt(cells, ref i);
        m_dayResId = toInt(cells, ref i);
        m_mapNameId = toInt(cells, ref i);
        m_price = toInt(cells, ref i);
        m_openConditionFishId = toInt(cells, ref i);
        m_bgmResId = toInt(cells, ref i);
        m_observeMapPathResId = toInt(cells, ref i);
		// Read as a float, unlike the int columns before it.
		m_dayEvaluate = toFloat(cells, ref i);
		m_iconName = toString(cells, ref i);
		m_iconMiniName = toString(cells, ref i);
        // active holds only when the cell is positive; zero or a negative number leaves the map
        // inactive.
        m_active = 0 < toInt(cells, ref i) ? true : false;
    }
}

public class MapTable : Table<MapRow>
{
}
