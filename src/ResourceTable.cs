/*
 * Maps resource ids to a folder path and a file name. fullPath joins the two with
 * FileHelper.combine on every read; the result is not cached.
 */
using NLib;

public class ResourceRow : TableRow
{
	string m_path;
	public string path{
		get{ return m_path; }
	}

	string m_fileName;
	public string fileName{
		get{ return m_fileName; }
	}

	public string fullPath{
		get{ return FileHelper.combine(path, fileName); }
	}

	public override void parse (string[] cells, ref int i)
	{
		base.parse(cells, ref i);
		m_path = toString(cells, ref i);
		m_fileName = toString(cells, ref i);
	}
}

public class ResourceTable : Table<ResourceRow>
{
	public ResourceTable(){
	}
}
