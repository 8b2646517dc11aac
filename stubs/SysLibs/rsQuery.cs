// Stand-in for the maker's library SysDataLibs: a query result held as a DataTable with a cursor.
using System;
using System.Data;
using System.Globalization;

namespace SysDataLibs
{
    public class rsQuery
    {
        private DataTable _table = null;
        private int _pos = 0;

        public void Open(DataSet poDataSet, string pcTableName, string pcSql, DBConnSql poConn)
        {
            DataTable loTable = poConn.OpenDataTable(pcSql);
            if (loTable != null)
            {
                loTable.TableName = pcTableName;
                poDataSet.Tables.Add(loTable);
            }
            OpenFromDataTable(loTable);
        }

        public void OpenFromDataTable(DataTable poTable)
        {
            _table = poTable;
            _pos = 0;
        }

        /// <summary>True once the query holds at least one row.</summary>
        public bool IsOpened
        {
            get { return RecCount > 0; }
        }

        public int RecCount
        {
            get { return _table == null ? 0 : _table.Rows.Count; }
        }

        public void MoveFirst()
        {
            _pos = 0;
        }

        public void MoveNext()
        {
            _pos++;
        }

        /// <summary>Moves to the next row and answers whether a row is current.</summary>
        public bool Next()
        {
            _pos++;
            return _pos < RecCount;
        }

        public DataRow CurrentRow
        {
            get { return _table.Rows[_pos]; }
        }

        public string GetString(string pcField)
        {
            object loValue = _table.Rows[_pos][pcField];
            return loValue == DBNull.Value ? "" : Convert.ToString(loValue, CultureInfo.InvariantCulture);
        }

        public bool GetBool(string pcField)
        {
            string lcValue = GetString(pcField).Trim().ToUpper();
            return lcValue == "Y" || lcValue == "1" || lcValue == "TRUE";
        }

        public int GetInt(string pcField)
        {
            object loValue = _table.Rows[_pos][pcField];
            return loValue == DBNull.Value ? 0 : Convert.ToInt32(loValue, CultureInfo.InvariantCulture);
        }

        public void SortBy(string pcColumn)
        {
            _table.DefaultView.Sort = pcColumn;
            _table = _table.DefaultView.ToTable();
            _pos = 0;
        }

        /// <summary>Moves to the first row whose field equals the value; false when none does.</summary>
        public bool GoToRecordByFieldsAndValues(string pcField, string pcValue)
        {
            for (int i = 0; i < RecCount; i++)
            {
                if (_table.Rows[i][pcField] != DBNull.Value && Convert.ToString(_table.Rows[i][pcField], CultureInfo.InvariantCulture) == pcValue)
                {
                    _pos = i;
                    return true;
                }
            }
            return false;
        }
    }
}
