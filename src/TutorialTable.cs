/*
 * Tutorial step definitions: the prefab to show, the tag of the UI target, open and close delays
 * and fade times, a description string id, the id of the next step, and time-stop and skip flags.
 * The table adds nothing to its base.
 */
using NLib;

public class TutorialRow : TableRow
{
	string m_prefabName;
	public string prefabName{
		get{ return m_prefabName; }
	}

	string m_tagName;
	public string tagName{
		get{ return m_tagName; }
	}

	float m_openDelayTime;
	public float openDelayTime{
		get{ return m_openDelayTime; }
	}

	float m_fadeOpenTime;
	public float fadeOpenTime{
		get{ return m_fadeOpenTime; }
	}

	float m_fadeCloseTime;
	public float fadeCloseTime{
		get{ return m_fadeCloseTime; }
	}

	float m_closeDelayTime;
	public float closeDelayTime{
		get{ return m_closeDelayTime; }
	}

	int m_descId;
	public int descId{
		get{ return m_descId; }
	}

	int m_nextId;
	public int nextId{
		get{ return m_nextId; }
	}
	
	bool m_isTimeStop;
	public bool isTimeStop{
		get{ return m_isTimeStop; }
	}

	bool m_useSkip;
	public bool useSkip{
		get{ return m_useSkip; }
	}

	public override void parse (string[] cells, ref int i)
	{
		base.parse (cells, ref i);

		m_prefabName = toString(cells, ref i);
		// ClickTutorial looks the target up with this tag, and FocusTapTutorial treats the literal
		// text "null" as having no target.
		m_tagName = toString(cells, ref i);
		m_openDelayTime = toFloat(cells, ref i);
		m_fadeOpenTime = toFloat(cells, ref i);
		m_fadeCloseTime = toFloat(cells, ref i);
		m_closeDelayTime = toFloat(cells, ref i);
		m_descId = toInt(cells, ref i);
		// nextId links this step to the row of the step that follows it.
		m_nextId = toInt(cells, ref i);
		// Both flags are true only for a positive cell.
		m_isTimeStop = 0 < toInt(cells, ref i) ? true : false;
		m_useSkip = 0 < toInt(cells, ref i) ? true : false;
	}
}

public class TutorialTable : Table<TutorialRow>
{
	public TutorialTable(){
	}
}
