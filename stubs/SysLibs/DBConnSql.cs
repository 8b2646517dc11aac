// Stand-in for the maker's library SysDataLibs: the SQL Server connection, handed on to
// MySqlConnector against the MariaDB stand-in in stubs/sqlserver.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SysDataLibs
{
    public delegate void DBConnectionErrorHandler(string pcCommand, string pcMessage, string pcErrorNumbers);

    public class DBConnSql
    {
        private MySqlConnection _conn = null;

        public event DBConnectionErrorHandler OnDBConnectionError;

        public bool IsOpened
        {
            get { return _conn != null && _conn.State == ConnectionState.Open; }
        }

        /// <summary>Takes SQL Server's form: server=HOST[,PORT];database=..;uid=..;pwd=..;</summary>
        public void Open(string pcConnString)
        {
            try
            {
                var loSql = new DbConnectionStringBuilder { ConnectionString = pcConnString };
                string[] laServer = Convert.ToString(loSql["server"]).Split(',');
                var loMy = new MySqlConnectionStringBuilder
                {
                    Server = laServer[0].Trim(),
                    Port = laServer.Length > 1 ? uint.Parse(laServer[1].Trim()) : 1433,
                    Database = Convert.ToString(loSql["database"]),
                    UserID = Convert.ToString(loSql["uid"]),
                    Password = Convert.ToString(loSql["pwd"]),
                };
                _conn = new MySqlConnection(loMy.ConnectionString);
                _conn.Open();
            }
            catch (Exception ex)
            {
                _conn = null;
                RaiseError("Open", ex);
            }
        }

        public void Close()
        {
            if (_conn != null)
                _conn.Close();
            _conn = null;
        }

        public DataTable OpenDataTable(string pcSql)
        {
            try
            {
                var loTable = new DataTable();
                using (var loAdapter = new MySqlDataAdapter(new MySqlCommand(pcSql, _conn)))
                    loAdapter.Fill(loTable);
                return loTable;
            }
            catch (Exception ex)
            {
                RaiseError(pcSql, ex);
                return null;
            }
        }

        public rsQuery OpenQuery(string pcSql)
        {
            DataTable loTable = OpenDataTable(pcSql);
            if (loTable == null)
                return null;
            var loQuery = new rsQuery();
            loQuery.OpenFromDataTable(loTable);
            return loQuery;
        }

        /// <summary>
        /// Runs a SQL Server batch in one transaction. The batch needs no ';' between statements, so
        /// it is cut before each statement keyword outside quotes and parentheses.
        /// </summary>
        public bool ExcuteSqlTran(string pcSql)
        {
            MySqlTransaction loTran = null;
            try
            {
                loTran = _conn.BeginTransaction();
                foreach (string lcStatement in SplitBatch(pcSql))
                    new MySqlCommand(lcStatement, _conn, loTran).ExecuteNonQuery();
                loTran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (loTran != null && loTran.Connection != null)
                    loTran.Rollback();
                RaiseError(pcSql, ex);
                return false;
            }
        }

        public bool ExecuteStoredProc(string pcProcName, IdCollection poParameters)
        {
            try
            {
                var loCmd = new MySqlCommand(pcProcName, _conn) { CommandType = CommandType.StoredProcedure };
                foreach (SqlSPPar loPar in poParameters)
                    loCmd.Parameters.Add(new MySqlParameter(loPar.ParameterName, loPar.ParameterValue) { Size = loPar.ParaLength });
                loCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                RaiseError(pcProcName, ex);
                return false;
            }
        }

        private static readonly Regex _keyword = new Regex(@"\G\b(select|insert|update|delete)\b", RegexOptions.IgnoreCase);

        private static List<string> SplitBatch(string pcSql)
        {
            var loStatements = new List<string>();
            bool llQuoted = false;
            int lnDepth = 0, lnStart = 0;
            for (int i = 0; i < pcSql.Length; i++)
            {
                if (pcSql[i] == '\'')
                    llQuoted = !llQuoted;
                else if (!llQuoted && pcSql[i] == '(')
                    lnDepth++;
                else if (!llQuoted && pcSql[i] == ')')
                    lnDepth--;
                else if (!llQuoted && lnDepth == 0 && _keyword.IsMatch(pcSql, i) && pcSql.Substring(lnStart, i - lnStart).Trim().Length > 0)
                {
                    loStatements.Add(pcSql.Substring(lnStart, i - lnStart));
                    lnStart = i;
                }
            }
            if (pcSql.Substring(lnStart).Trim().Length > 0)
                loStatements.Add(pcSql.Substring(lnStart));
            return loStatements;
        }

        private void RaiseError(string pcCommand, Exception ex)
        {
            var loHandler = OnDBConnectionError;
            if (loHandler != null)
                loHandler(pcCommand, ex.Message, ex is MySqlException ? ((MySqlException)ex).Number.ToString() : "");
        }
    }
}
