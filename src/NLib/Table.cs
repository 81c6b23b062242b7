using System;
using System.Collections.Generic;

namespace NLib
{
    /// <summary>
    /// The rows of one table file by id, in file order. The file is tab-separated text, one row a
    /// line, the id first; a line whose first cell is not a number (a header of column names, a
    /// blank line) is skipped.
    /// </summary>
    public class Table<T> : ITable where T : TableRow, new()
    {
        Dictionary<int, TableRow> m_rows = new Dictionary<int, TableRow>();

        public int rowCount
        {
            get { return m_rows.Count; }
        }

        void ITable.load(string text)
        {
            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                string[] cells = line.Split('\t');
                int id;

                if (int.TryParse(cells[0].Trim(), out id) == false)
                {
                    continue;
                }

                T row = new T();
                int i = 0;

                row.parse(cells, ref i);
                m_rows[row.id] = row;
            }

            loadDone();
        }

        TableRow ITable.getRow(int id)
        {
            TableRow row;

            return m_rows.TryGetValue(id, out row) ? row : null;
        }

        /// <summary>
        /// Called once every row is read.
        /// </summary>
        protected virtual void loadDone()
        {
        }

        public Dictionary<int, TableRow>.Enumerator getEnumerator()
        {
            return m_rows.GetEnumerator();
        }

        /// <summary>
        /// null when there is no row with that id.
        /// </summary>
        public R getRow<R>(int id) where R : TableRow
        {
            return ((ITable)this).getRow(id) as R;
        }

        public void forEach<R>(Action<int, R> action) where R : TableRow
        {
            foreach (KeyValuePair<int, TableRow> pair in m_rows)
            {
                action(pair.Key, pair.Value as R);
            }
        }

        /// <summary>
        /// The id of a random row (0 when the table is empty).
        /// </summary>
        public int getRandId()
        {
            if (m_rows.Count == 0)
            {
                return 0;
            }

            int index = SystemRandom.range(0, m_rows.Count - 1);

            foreach (int id in m_rows.Keys)
            {
                if (index-- == 0)
                {
                    return id;
                }
            }

            return 0;
        }
    }
}
