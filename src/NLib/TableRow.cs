using System;
using System.Collections.Generic;
using System.Globalization;

namespace NLib
{
    /// <summary>
    /// One line of a table. parse reads the cells in order from i: the base reads the id, each
    /// subclass then reads its own columns. Each toXxx reads one cell and moves i on; a missing or
    /// empty cell reads as 0 / false / "".
    /// </summary>
    public class TableRow
    {
        int m_id;

        public int id
        {
            get { return m_id; }
        }

        public virtual void parse(string[] cells, ref int i)
        {
            m_id = toInt(cells, ref i);
        }

        protected int toInt(string[] cells, ref int i)
        {
            int value;

            int.TryParse(next(cells, ref i), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);

            return value;
        }

        protected float toFloat(string[] cells, ref int i)
        {
            float value;

            float.TryParse(next(cells, ref i), NumberStyles.Float, CultureInfo.InvariantCulture, out value);

            return value;
        }

        /// <summary>
        /// "1" or "true" is true.
        /// </summary>
        protected bool toBool(string[] cells, ref int i)
        {
            string cell = next(cells, ref i);

            return cell == "1" || string.Equals(cell, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// With unescape, "\n" written in the cell becomes a line break (texts of the string
        /// table).
        /// </summary>
        protected string toString(string[] cells, ref int i, bool unescape = false)
        {
            string cell = next(cells, ref i);

            return unescape ? cell.Replace("\\n", "\n") : cell;
        }

        /// <summary>
        /// One cell holding a list separated by sep ("1,2,3"); an empty cell is an empty list.
        /// </summary>
        protected List<T> toList<T>(string[] cells, char sep, ref int i)
        {
            List<T> list = new List<T>();

            foreach (string part in next(cells, ref i).Split(new char[] { sep }, StringSplitOptions.RemoveEmptyEntries))
            {
                list.Add((T)Convert.ChangeType(part.Trim(), typeof(T), CultureInfo.InvariantCulture));
            }

            return list;
        }

        static string next(string[] cells, ref int i)
        {
            string cell = (i < cells.Length) ? cells[i].Trim() : string.Empty;

            ++i;

            return cell;
        }
    }
}
