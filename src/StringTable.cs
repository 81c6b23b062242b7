/*
 * Localized strings, where each row picks the column for the current app language.
 */
using NLib;

public class StringRow : TableRow
{
	string m_text = string.Empty;
	public string text
	{
		get{ return m_text; }
	}
	
	public override void parse(string[] cells, ref int i)
	{
		base.parse(cells, ref i);
		// One cell is skipped per step of the language enum value, so a language value of 2 reads
		// the third text column after the base columns.
		i += (int)(GameSettings.instance.app.language);
		m_text = toString(cells, ref i, true);
	}
}

public class StringTable : Table<StringRow>
{
	public StringTable()
	{
	}
}
