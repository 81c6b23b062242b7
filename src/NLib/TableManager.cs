using System;
using System.Collections.Generic;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// The tables by key. Made on first use of instance, and load() runs then, so every table is
    /// read before the first lookup.
    /// </summary>
    public abstract class TableManager<T> : NonMonoSingleton<T> where T : TableManager<T>, new()
    {
        Dictionary<int, ITable> m_tables = new Dictionary<int, ITable>();

        public TableManager()
        {
            load();
        }

        protected abstract void load();

        /// <summary>
        /// Reads Resources/(resourcePath) as plain UTF-8 text. The key and IV are not used: the
        /// tables are plain data (no cipher).
        /// </summary>
        protected void load<TT>(int tableKey, string resourcePath, string aesKey, string aesIv) where TT : ITable, new()
        {
            TextAsset asset = Resources.Load<TextAsset>(resourcePath);

            Console.assert(asset != null, "table not found : {0}", resourcePath);

            TT table = new TT();

            if (asset != null)
            {
                table.load(asset.text);
            }

            m_tables[tableKey] = table;
        }

        /// <summary>
        /// null when the table or the row is not there.
        /// </summary>
        public R getRow<R>(int tableKey, int rowId) where R : TableRow
        {
            ITable table;

            if (m_tables.TryGetValue(tableKey, out table) == false)
            {
                return null;
            }

            return table.getRow(rowId) as R;
        }

        public R getRow<R>(Enum tableKey, int rowId) where R : TableRow
        {
            return getRow<R>(Convert.ToInt32(tableKey), rowId);
        }

        public TT getTable<TT>(int tableKey)
        {
            ITable table;

            if (m_tables.TryGetValue(tableKey, out table) && table is TT)
            {
                return (TT)table;
            }

            return default(TT);
        }

        public TT getTable<TT>(Enum tableKey)
        {
            return getTable<TT>(Convert.ToInt32(tableKey));
        }
    }
}
