/*
 * Option item rows: name and description string ids, a resource id, a sprite name, a price, a
 * maximum count, an ability type and its value. parse reads these eight columns after the base
 * ones, and the table class adds nothing.
 */
using NLib;

public class OptionItemRow : TableRow
{
	int m_nameId;
	public int nameId{
		get{ return m_nameId; }
	}

	int m_descId;
	public int descId{
		get{ return m_descId; }
	}

	int m_resId;
	public int resId{
		get{ return m_resId; }
	}

	/// <summary>
	/// Starts as string.Empty so spriteName is not null before parse, which then overwrites it with
	/// whatever the cell holds.
	/// </summary>
	string m_spriteName = string.Empty;
	public string spriteName{
		get{ return m_spriteName; }
	}

	int m_price;
	public int price{
		get{ return m_price; }
	}

	int m_maxCount;
	public int maxCount{
		get{ return m_maxCount; }
	}

	eAbilityType m_eAbilityType;
	public eAbilityType eAbilityType{
		get{ return m_eAbilityType; }
	}

	float m_abilityValue;
	public float abilityValue{
		get{ return m_abilityValue; }
	}

	public override void parse (string[] cells, ref int i)
	{
		base.parse(cells, ref i);

		m_nameId = toInt(cells, ref i);
		m_descId = toInt(cells, ref i);
		m_resId = toInt(cells, ref i);
		m_spriteName = toString (cells, ref i);
		m_price = toInt(cells, ref i);
		m_maxCount = toInt(cells, ref i);
		// A cast from int to an enum accepts any integer, even one that is not a declared
		// eAbilityType member.
		m_eAbilityType = (eAbilityType)toInt(cells, ref i);
		m_abilityValue = toFloat(cells, ref i);
	}
}

public class OptionItemTable : Table<OptionItemRow>
{
	public OptionItemTable()
	{
	}
}
