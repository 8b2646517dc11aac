/*
 * Generates C# source and SQL scripts from a database's table metadata and writes them under the
 * codes folder. The constructor builds the settings object and the log hook. The user then tests
 * the connection, which creates _DBConn, loads table and view names into lbSource, and moves
 * chosen ones into lbDesc. Each generator button either reads lbDesc through SelectedTables or
 * queries all tables itself, takes column metadata from Sys_TableColumns and table metadata from
 * Sys_Tables, and writes through WriteStringToFile. Handlers that use _DBConn assume
 * btTestConn_Click has already created and opened it, and ThreadLog messages reach the rich text
 * box through BeginInvoke.
 */
using SysBaseLibs;
using SysDataLibs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace CreateTableColumnFile
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Relative, so output lands under the process's working directory. Every output path is
        /// built by concatenating onto it, so it must keep its trailing separator.
        /// </summary>
        private string _filePath = ".\\codes\\";
        private SetProperties _properties = null;
        /// <summary>
        /// Created only in btTestConn_Click and shared by every query and generator handler; it
        /// stays null until that button is clicked.
        /// </summary>
        private DBConnSql _DBConn = null;
        public frmMain()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it assigns propertyGrid1, which exists
            // only once the designer code has run.
            Initialize();
        }

        private void btTestConn_Click(object sender, EventArgs e)
        {

            try
            {
                // The connection object and its error handler are created once and reused on later
                // clicks, so the handler is never attached twice.
                if (_DBConn == null)
                {
                    _DBConn = new DBConnSql();
                    _DBConn.OnDBConnectionError += _DBConn_OnDBConnectionError;
                }

                // An open connection is closed first, so values just edited in the grid take
                // effect when it is reopened with a fresh connection string.
                if (_DBConn.IsOpened)
                    _DBConn.Close();

                // Success is judged by IsOpened after Open, not by the absence of an exception.
                // Anything thrown is shown in a message box instead of being logged.
                _DBConn.Open(_properties.GetConnString());
                if (_DBConn.IsOpened)
                {
                    ThreadLog.LogInfo("连接成功！");
                }
                else
                    ThreadLog.LogInfo("连接失败！");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes the failing command, its message and its error numbers as three separate error
        /// lines in the log.
        /// </summary>
        private void _DBConn_OnDBConnectionError(string pcCommand, string pcMessage, string pcErrorNumbers)
        {
            ThreadLog.LogErr("Command:" + pcCommand);
            ThreadLog.LogErr("Message:" + pcMessage);
            ThreadLog.LogErr("ErrorMessage:" + pcErrorNumbers);
        }
        /// <summary>
        /// Writes Columnslist.cs: for each table, a banner line with its id, then its column ids
        /// joined by commas. Tables whose metadata query does not open are left out, and a table
        /// with no Sys_TableColumns rows still gets a banner with an empty list. For example, table
        /// Users with columns Id and Name gives a Users banner followed by Id,Name.
        /// </summary>
        private void CreateTableColumnList(List<rsIdName> poTables)
        {
            string lcStr = "";
            foreach (var item in poTables)
            {
                var loQry = GetColumnsInfoByTableName(item.Id);
                if (loQry != null && loQry.IsOpened)
                {
                    string lcCol = "";
                    loQry.MoveFirst();
                    for (int i = 0; i < loQry.RecCount; i++)
                    {
                        // The ternary puts a comma before every id except the first, so the list
                        // never ends in a trailing comma.
                        lcCol += (lcCol == "" ? "" : ",") + loQry.GetString("ColumnId").Trim();
                        loQry.MoveNext();
                    }
                    lcCol = "===========================" + item.Id + "======================\r\n   " + lcCol + " \r\n \r\n";
                    lcStr += lcCol;
                }

            }

            WriteStringToFile(lcStr, _filePath + "Columnslist.cs", false);
        }
        /// <summary>
        /// Writes Tn.cs: a class named by TablesClassName, in the configured namespace, with one
        /// string constant per table. Sys_Tables is loaded once up front and searched for each
        /// table. A table found there gets a summary comment with its name, type and in-memory
        /// flag, while a missing one still gets its constant, just without the comment.
        /// </summary>
        private void CreatTablesList(List<rsIdName> poTables)
        {
            ThreadLog.LogInfo("正在创建文件……");
            SysDataLibs.TableClass.Sys_Tables_Qry loQury = new SysDataLibs.TableClass.Sys_Tables_Qry();
            // Calls _DBConn directly, so the connection must already be open.
            loQury.OpenFromDataTable(_DBConn.OpenDataTable(" Select * from Sys_Tables "));
            string lcTables = "";

            lcTables += "using System;\r\n";
            lcTables += "using System.Text;\r\n";
            lcTables += "\r\n";
            lcTables += "namespace " + _properties.NameSpace + " \r\n";
            lcTables += "{\r\n";
            lcTables += "    public class " + _properties.TablesClassName + " \r\n";
            lcTables += "    {\r\n";
            ThreadLog.LogInfo("产生所有的表名……");
            foreach (var item in poTables)
            {
                // When a row with this TableId is found, the TableName, SysType and IsInMemory
                // values written below come from that row.
                if (loQury.GoToRecordByFieldsAndValues("TableId", item.Id))
                {
                    lcTables += "         /// <summary> \r\n";
                    lcTables += "         /// " + loQury.TableName + " ( Table Type:" + loQury.SysType + "; IsInMemory:" + loQury.IsInMemory + " ) \r\n";
                    lcTables += "         /// </summary> \r\n";
                }
                // The id serves as both the constant's name and its value; for example, table
                // Orders yields public const string Orders = "Orders";.
                lcTables += "        public const string " + item.Id + " = \"" + item.Id + "\";\r\n";
                ThreadLog.LogInfo("产生表" + item);
            }
            lcTables += "    }\r\n";
            lcTables += "}\r\n";

            WriteStringToFile(lcTables, _filePath + "Tn.cs", false);
        }
        /// <summary>
        /// Returns a fragment meant to sit inside a generated C# string literal: it closes the
        /// literal, concatenates the pcDefault expression and reopens the literal. The three
        /// numeric type names get the bare value, and any other type is wrapped in SQL single
        /// quotes. For example, pcDefault lcVal with INT gives "+lcVal+", and with VARCHAR gives
        /// '"+lcVal+"'.
        /// </summary>
        public string GetDefaultSQLStr(string pcDefault, string pcDataType)
        {
            string lcValue = "'\"+" + pcDefault + "+\"'";
            pcDataType = UtilStr.UAndT(pcDataType);
            if (pcDataType == "INT" ||
                pcDataType == "NUMERIC" ||
                pcDataType == "MONEY")
            {
                lcValue = "\"+" + pcDefault + "+\"";
            }
            return lcValue;
        }
        /// <summary>
        /// Any failure here, such as being unable to create the output folders, is logged rather
        /// than thrown, so the form still opens. The log handler is attached here and never
        /// detached.
        /// </summary>
        private void Initialize()
        {
            try
            {
                _properties = new SetProperties();
                // The grid edits this instance directly, so later reads of _properties see the
                // user's changes.
                propertyGrid1.SelectedObject = _properties;
                ThreadLog.LogInfoEvnet += ThreadLog_LogInfoEvnet;
                if (!System.IO.Directory.Exists(_filePath))
                {
                    System.IO.Directory.CreateDirectory(_filePath);
                }
                if (!System.IO.Directory.Exists(_filePath + "Classes\\"))
                {
                    System.IO.Directory.CreateDirectory(_filePath + "Classes\\");
                }
            }
            catch (Exception ex)
            {
                ThreadLog.LogException(ex);
            }
        }
        /// <summary>
        /// Lists user tables (type U) and views (type V) from sysobjects, excluding sysdiagrams,
        /// ordered by type and then name. Each rsIdName gets the bare name as its Id and the name
        /// followed by its type in parentheses as its second value. An empty list is returned when
        /// the query does not open.
        /// </summary>
        private List<rsIdName> GetAllTableNames()
        {
            List<rsIdName> loTablesQry = new List<rsIdName>();
            rsQuery loQuery = new rsQuery();
            string lcSql = " select name,type from sysobjects where type in('u','V') and name<>'sysdiagrams' order by type ,name ";
            // The query runs through _DBConn, so the test button must have been used first.
            loQuery.Open(new DataSet(), "AllTable", lcSql, _DBConn);
            if (loQuery != null && loQuery.IsOpened)
            {
                loQuery.MoveFirst();
                loTablesQry.Clear();
                for (int i = 0; i < loQuery.RecCount; i++)
                {
                    loTablesQry.Add(new rsIdName(loQuery.GetString("name"), loQuery.GetString("name") + "(" + loQuery.GetString("type") + ")"));
                    loQuery.MoveNext();
                }
            }
            return loTablesQry;
        }

        /// <summary>
        /// Reads every Sys_TableColumns row for one table, asks for the rows sorted by ColumnId and
        /// leaves the cursor on the first row. It returns null when the query does not open.
        /// Callers must still handle a RecCount of zero. The table id also names the DataSet table.
        /// </summary>
        private rsQuery GetColumnsInfoByTableName(string pcTableId)
        {
            // Single quotes in the id are doubled and a null id becomes an empty string; for
            // example, O'Neil becomes O''Neil.
            string lcSql = "Select * from Sys_TableColumns where TableId='" + (pcTableId ?? "").Replace("'", "''") + "'";
            rsQuery loQry = new rsQuery();
            loQry.Open(new DataSet(), pcTableId, lcSql, _DBConn);
            if (loQry != null && loQry.IsOpened)
            {
                loQry.SortBy("ColumnId");
                loQry.MoveFirst();
                return loQry;
            }
            else
                return null;
        }

        /// <summary>
        /// Opens the file as UTF-8, overwriting it unless append is true, then writes the whole
        /// text and closes it. Errors are logged, not rethrown, so callers carry on as if the write
        /// succeeded.
        /// </summary>
        private void WriteStringToFile(string pcMsg, string filepath, bool append = false)
        {
            try
            {
                System.IO.StreamWriter loWriter = new System.IO.StreamWriter(filepath, append, Encoding.UTF8);
                ThreadLog.LogInfo("Write:" + filepath);
                loWriter.Write(pcMsg);
                loWriter.Flush();
                loWriter.Close();
            }
            catch (Exception ex)
            {
                ThreadLog.LogException(ex);
            }
        }
        /// <summary>
        /// Returns every table in lbDesc in display order, not just the highlighted ones, so each
        /// generator using it works on the whole right-hand list. The foreach cast requires every
        /// item to be an rsIdName.
        /// </summary>
        public List<rsIdName> SelectedTables()
        {
            var loTables = new List<rsIdName>();
            foreach (rsIdName item in this.lbDesc.Items)
            {
                loTables.Add(item);
            }
            return loTables;
        }
        /// <summary>
        /// Writes SqlRecords.sql with one INSERT per data row for every table in lbDesc, each
        /// table's block preceded by a banner. The column list and its order come from
        /// Sys_TableColumns rather than from the data query. Tables whose data or metadata query
        /// does not open are skipped without a message.
        /// </summary>
        private void btCreate_Click(object sender, EventArgs e)
        {
            List<rsIdName> loTables =  SelectedTables();

            StringBuilder loLsb = new StringBuilder();

            foreach (var itemName in loTables)
            {
                string lcTableName = itemName.Id;
                var loColInfo = GetColumnsInfoByTableName(lcTableName);
                // The name is bracket-quoted with any ] doubled; for example, a]b becomes [a]]b].
                string lcSql = "select * from [" + (lcTableName ?? "").Replace("]", "]]") + "]";
                rsQuery loQryData = new rsQuery();
                loQryData.Open(new DataSet(), lcTableName, lcSql, _DBConn);
                if (loQryData != null && loColInfo != null && loColInfo.IsOpened && loQryData.IsOpened)
                {
                    string insertSql = "";

                    loQryData.MoveFirst();
                    // The outer loop walks the data rows. The inner loop rewinds the metadata
                    // cursor with MoveFirst on each row, so both cursors are advanced by hand and
                    // every row is emitted with the same column order.
                    for (int i = 0; i < loQryData.RecCount; i++)
                    {
                        loColInfo.MoveFirst();
                        string lcColumns = "";
                        string lcColValues = "";
                        for (int j = 0; j < loColInfo.RecCount; j++)
                        {
                            string dataType = loColInfo.GetString("DataType");
                            string columnName = loColInfo.GetString("ColumnId");
                            string valueStr = loQryData.GetString(columnName);
                            // Quotes are doubled before any wrapping; for example, It's becomes
                            // It''s and then 'It''s'.
                            valueStr = valueStr.Replace("'", "''");
                            // Only the exact strings "int" and "money" stay unquoted; all other
                            // types, including numeric ones such as bigint or decimal, are written
                            // as quoted text, which SQL Server converts implicitly. A NULL cell
                            // is written as null.
                            if (dataType != "int" && dataType != "money")
                                valueStr = "'" + valueStr + "'";
                            // This test runs after the quoting, so it replaces the quoted text. It
                            // checks the raw cell rather than the string, which keeps an empty
                            // string distinct from NULL.
                            if (loQryData.CurrentRow[columnName] == DBNull.Value)
                                valueStr = "null";
                            lcColumns += (lcColumns == "" ? "" : ",") + columnName;
                            lcColValues += (lcColValues == "" ? "" : ",") + valueStr;
                            loColInfo.MoveNext();
                        }
                        // Statements are separated by CRLF, without semicolons. For example, a
                        // Users row with int Id 1 and Name Ann gives insert into Users (Id,Name)
                        // values (1,'Ann').
                        insertSql += " insert into " + lcTableName + " (" + lcColumns + ") values (" + lcColValues + ")  \r\n";
                        loQryData.MoveNext();
                    }

                    loLsb.Append("/* ============================================================ */ \r\n");
                    loLsb.Append("/*        Table:  " + lcTableName + "\t\t                        */  \r\n");
                    loLsb.Append("/* ============================================================ */ \r\n");
                    loLsb.Append(insertSql);
                }
            }
            // The default append of false means each click replaces the previous SqlRecords.sql.
            WriteStringToFile(loLsb.ToString(), _filePath + "SqlRecords.sql");
        }

        /// <summary>
        /// Both lists are reloaded from scratch, so tables already moved to lbDesc are discarded.
        /// Because lbSource is sorted, items appear in order of their display text, not in query
        /// order.
        /// </summary>
        private void btLoadTables_Click(object sender, EventArgs e)
        {
            List<rsIdName> loTablesQry = GetAllTableNames();
            lbSource.Items.Clear();
            lbDesc.Items.Clear();
            foreach (var item in loTablesQry)
            {
                lbSource.Items.Add(item);
            }
        }

        /// <summary>
        /// For each table in lbDesc with at least one metadata row, writes
        /// Classes\&lt;table&gt;_info.cs in the fixed namespace SysDataLibs.TableClass, not the one
        /// from the settings. The file holds two classes. &lt;table&gt;_info is a string-field
        /// record with column-name constants, a DataRow loader, an optional key-lookup constructor,
        /// an XML view and Insert, Update and Delete SQL builders. &lt;table&gt;_Qry is an rsQuery
        /// subclass with one typed getter per column. Each pass over the columns leaves the cursor
        /// past the last row, so later passes rewind it with MoveFirst.
        /// </summary>
        private void btCreatClass_Click(object sender, EventArgs e)
        {
            List<rsIdName> loTables = SelectedTables();
            foreach (var itemName in loTables)
            {
                string lcTableName = itemName.Id;
                var loColInfo = GetColumnsInfoByTableName(lcTableName);

                if (loColInfo != null && loColInfo.IsOpened && loColInfo.RecCount > 0)
                {

                    StringBuilder loStrBuild = new StringBuilder();
                    loStrBuild.Append("using System; \r\n");
                    loStrBuild.Append("using System.Collections.Generic; \r\n");
                    loStrBuild.Append("using System.Text; \r\n");
                    loStrBuild.Append("using System.Data; \r\n");
                    loStrBuild.Append("using SysBaseLibs; \r\n");
                    loStrBuild.Append("using System.Web.Script.Serialization;\r\n");
                    loStrBuild.Append(" namespace SysDataLibs.TableClass  \r\n");
                    loStrBuild.Append(" {  \r\n");

                    loStrBuild.Append("    #region      " + lcTableName + "  \r\n");
                    loStrBuild.Append("    public class " + lcTableName.Trim() + "_info : ITableInfo  \r\n");
                    loStrBuild.Append("    {  \r\n");
                    loStrBuild.Append("    #region      " + lcTableName + "表 字段信息  \r\n");
                    // This first pass needs no MoveFirst, because GetColumnsInfoByTableName leaves
                    // the cursor on the first row.
                    for (int i = 0; i < loColInfo.RecCount; i++)
	                {
		                loStrBuild.Append("   /// <summary> \r\n");
                        loStrBuild.Append("   /// 为关键字段： " + loColInfo.GetString("PrimaryKey") + " " + (loColInfo.GetBool("PrimaryKey") ? "--- PrimaryKey" : "") + ";\r\n");
                        loStrBuild.Append("   /// 自动增长： " + loColInfo.GetString("AutoGen") + ";\r\n");
                        loStrBuild.Append("   /// 数据类型： " + loColInfo.GetString("DataType") + ";\r\n");
                        loStrBuild.Append("   /// 数据长度： " + loColInfo.GetString("CharNum") + ";\r\n");
                        loStrBuild.Append("   /// 是否允许为空： " + loColInfo.GetString("AllowNull") + ";\r\n");
                        loStrBuild.Append("   /// 默认值： " + loColInfo.GetString("DefValue") + ";\r\n");
                        loStrBuild.Append("   /// 描述： " + loColInfo.GetString("ColDesc") + ";\r\n");
                        loStrBuild.Append("   /// </summary>\r\n");
                        // Each column gets a constant named c plus its ColumnId; for example,
                        // column Name gives cName = "Name".
                        loStrBuild.Append("    public const string  c" + loColInfo.GetString("ColumnId").Trim() + " = \"" + loColInfo.GetString("ColumnId") + "\";\r\n");
                        loStrBuild.Append("\r\n");
                        loColInfo.MoveNext();
	                }
                                
                    loStrBuild.Append("    #endregion       \r\n");
                    loStrBuild.Append("       public " + lcTableName.Trim() + "_info(){} \r\n \r\n");
                    loStrBuild.Append("       public " + lcTableName.Trim() + "_info(DataRow poRow) \r\n");
                    loStrBuild.Append("       { \r\n");
                    loStrBuild.Append("           CreateTableInfo(poRow); \r\n");
                    loStrBuild.Append("       }  \r\n \r\n");
                    
                    loStrBuild.Append("        public void CreateTableInfo(DataRow poRow) \r\n");
                    loStrBuild.Append("       { \r\n");

                    loColInfo.MoveFirst();
                    for (int i = 0; i < loColInfo.RecCount; i++)
                    {
                        string lcName = loColInfo.GetString("ColumnId").Trim();
                        // The loader copies every column through UtilStr.StrFromObj into the
                        // matching private field, indexing the row by the column constant.
                        loStrBuild.Append("         _" + lcName + "=UtilStr.StrFromObj(poRow[c" + lcName.Trim() + "]);  \r\n");
                        loColInfo.MoveNext();
                    }

                    loStrBuild.Append("         }  \r\n \r\n");

                    string lcSearchCondition = "";

                    string lcSearchCondition1 = "";
                    string lcSearchParameter = "";
                    
                    // Only PrimaryKey columns feed the lookup constructor. lcSearchParameter
                    // becomes its parameter list, lcSearchCondition the WHERE text with quotes
                    // doubled at run time, and lcSearchCondition1 a guard requiring every key
                    // argument to be non-empty. For example, keys A and B give parameters string
                    // pcA, string pcB.
                    loColInfo.MoveFirst();
                    for (int i = 0; i < loColInfo.RecCount; i++)
                    {
                        if (loColInfo.GetBool("PrimaryKey"))
                        {
                            string lcName = loColInfo.GetString("ColumnId").Trim();
                            lcSearchParameter += (lcSearchParameter == "" ? "" : ",") + " string pc" + lcName.Trim();//创建查询 输入参数，只包括关键字段
                            lcSearchCondition += (lcSearchCondition == "" ? "" : " and ") + lcName + "='\"+pc" + lcName.Trim() + ".Replace(\"'\",\"''\")+\"'";//创建查询 条件
                            lcSearchCondition1 += (lcSearchCondition1 == "" ? "" : "&&") + " pc" + lcName + ".Trim().Length > 0";
                        }
                        loColInfo.MoveNext();
                    }
                    // A table with no key columns gets no lookup constructor.
                    if (lcSearchParameter.Trim().Length > 0)
                    {
                        loStrBuild.Append(" public " + lcTableName + "_info(" + lcSearchParameter + ", DBConnSql poDBConn) \r\n ");
                        loStrBuild.Append(" { \r\n ");
                        loStrBuild.Append("    if (" + lcSearchCondition1 + " && poDBConn != null) \r\n ");
                        loStrBuild.Append("    { \r\n ");
                        loStrBuild.Append("        string lcSql = \"select * from \" + Tn." + lcTableName + " + \" where " + lcSearchCondition + "\"; \r\n");
                        loStrBuild.Append("        rsQuery loQuery = poDBConn.OpenQuery(lcSql); \r\n");
                        // The generated lookup fills the record only when exactly one row matches.
                        // Zero or several matches leave every field at its empty default.
                        loStrBuild.Append("        if (loQuery != null && loQuery.IsOpened && loQuery.RecCount == 1) \r\n");
                        loStrBuild.Append("        {  \r\n");
                        loStrBuild.Append("            loQuery.MoveFirst(); \r\n");
                        loStrBuild.Append("            CreateTableInfo(loQuery.CurrentRow); \r\n");
                        loStrBuild.Append("        } \r\n");
                        loStrBuild.Append("    } \r\n");
                        loStrBuild.Append("  } \r\n");

                    }

                    loColInfo.MoveFirst();
                    for (int i = 0; i < loColInfo.RecCount; i++)
                    {
                        
                        string lcName = loColInfo.GetString("ColumnId").Trim();
                        // Fields start as empty strings, so a new record returns "" from each
                        // property until that property is assigned.
                        loStrBuild.Append("        private string _" + lcName + "=\"\";  \r\n");
                        loStrBuild.Append("        public string " + lcName + "  \r\n");
                        loStrBuild.Append("           {  \r\n");
                        loStrBuild.Append("               get { return _" + lcName + "; } \r\n");
                        loStrBuild.Append("               set { _" + lcName + " = value; } \r\n");
                        loStrBuild.Append("           } \r\n \r\n");
                        loColInfo.MoveNext();

                    }
                    // ScriptIgnore keeps DataXMLNode out of JavaScriptSerializer output, which is
                    // why System.Web.Script.Serialization is among the generated usings.
                    loStrBuild.Append("     [ScriptIgnore] \r\n");
                    loStrBuild.Append("     public rsXmlNode DataXMLNode \r\n");
                    loStrBuild.Append("    { \r\n  ");
                    loStrBuild.Append("     get \r\n  ");
                    loStrBuild.Append("     { \r\n ");
                    // The root node is named after the table plus Record and gets one child per
                    // column, named by the column constant and holding the field's value.
                    loStrBuild.Append("     rsXmlNode loMainNode = new rsXmlNode(\"" + lcTableName + "Record\", \"\");  \r\n ");
                    loStrBuild.Append("     rsXmlNode loNode =null; \r\n ");

                    loColInfo.MoveFirst();
                    for (int i = 0; i < loColInfo.RecCount; i++)
                    {
                        loStrBuild.Append("     loNode = new rsXmlNode(c" + loColInfo.GetString("ColumnId").Trim() + ", " + loColInfo.GetString("ColumnId").Trim() + "); \r\n  ");
                        loStrBuild.Append("     loMainNode.AddChild(loNode);  \r\n ");
                        loColInfo.MoveNext();
                    }
                    loStrBuild.Append("  return loMainNode ; \r\n ");
                    loStrBuild.Append("     } \r\n ");
                    loStrBuild.Append("     } \r\n ");
                    string lcColums = "";
                    string lcValues = "";
                    string lcSetUpdate = "";
                    string lcWherein = "";
                    loColInfo.MoveFirst();
                    // One pass builds four lists. The INSERT columns and values skip AutoGen
                    // columns, key columns go to the WHERE text, and all other columns go to the
                    // SET list. A key column that is also AutoGen is therefore left out of the
                    // INSERT but still matched in UPDATE and DELETE.
                    for (int i = 0; i < loColInfo.RecCount; i++)
                    {
                        string lcName = loColInfo.GetString("ColumnId").Trim();
                        // Each value becomes a run-time expression that replaces a null field with
                        // "" and doubles its quotes inside SQL single quotes; for example, a field
                        // holding O'Neil yields 'O''Neil' in the final SQL.
                        string lcVal = "'\"+(_" + lcName.Trim() + " ?? \"\").Replace(\"'\",\"''\")+\"'";


                        if (!loColInfo.GetBool("AutoGen"))
                        {
                            lcColums += (lcColums == "" ? "" : ",") + "\"+c" + lcName + "+\"";
                            lcValues += (lcValues == "" ? "" : ",") + lcVal;
                        }
                        if (loColInfo.GetBool("PrimaryKey"))
                        {
                            lcWherein += (lcWherein == "" ? "" : " and ") + "\"+c" + lcName + "+\"=" + lcVal;
                        }
                        else
                        {
                            lcSetUpdate += (lcSetUpdate == "" ? "" : ",") + "\"+c" + lcName + "+\"=" + lcVal;
                        }
                        loColInfo.MoveNext();
                    }

                    // The INSERT text becomes the return expression of InsertSql, split across
                    // generated lines that are joined by +.
                    string lcStrFunc = " insert into \"+Tn." + lcTableName + "+\" \"+ \r\n \" (" + lcColums + ") \"+ \r\n \" values (" + lcValues + ") ";
                    string lcFuncIns = "        public string InsertSql() \r\n";
                    lcFuncIns += "                   {  \r\n";
                    lcFuncIns += "                        return \"" + lcStrFunc + "\" ; \r\n";
                    lcFuncIns += "                   }  \r\n \r\n";
                    loStrBuild.Append(lcFuncIns);

                    // UpdateSql and DeleteSql both use lcWherein, the condition built from the key
                    // columns only.
                    lcStrFunc = " update \"+Tn." + lcTableName + "+\" \"+ \r\n \" set " + lcSetUpdate + " \"+ \r\n \" where  " + lcWherein;
                    string lcFuncUpdate = "        public string UpdateSql() \r\n";
                    lcFuncUpdate += "                   { \r\n";
                    lcFuncUpdate += "                        return \"" + lcStrFunc + "\" ; \r\n";
                    lcFuncUpdate += "                   } \r\n \r\n";
                    loStrBuild.Append(lcFuncUpdate);

                    lcStrFunc = "Delete \"+Tn." + lcTableName + "+\" where " + lcWherein;
                    string lcFuncDelete = "        public string DeleteSql() \r\n";
                    lcFuncDelete += "                   { \r\n";
                    lcFuncDelete += "                        return \"" + lcStrFunc + "\" ; \r\n";
                    lcFuncDelete += "                   } \r\n";
                    loStrBuild.Append(lcFuncDelete);
                    loStrBuild.Append("    } \r\n");
                    loStrBuild.Append("    #endregion \r\n\r\n");

                    loStrBuild.Append("  #region \r\n\r\n");
                    loStrBuild.Append("    public class " + lcTableName.Trim() + "_Qry : rsQuery  \r\n");
                    loStrBuild.Append("    {  \r\n");


                    loColInfo.MoveFirst();
                    for (int i = 0; i < loColInfo.RecCount; i++)
                    {
                        string lcType = loColInfo.GetString("DataType");
                        // rsDataType is given the SQL type plus the precision, length and
                        // decimals. Its CSharpType name becomes the property type, or string when
                        // CSharpType is null, and rsQueryMethod names the accessor the getter
                        // calls. The setter is emitted commented out, so every property is
                        // read-only.
                        rsDataType loDataType = new rsDataType(lcType);
                        loDataType.ColPrecision = loColInfo.GetInt("ColPrecision");
                        loDataType.ColLength = loColInfo.GetInt("CharNum");
                        loDataType.ColDecimal = loColInfo.GetInt("ColDecimal");
                        string lcName = loColInfo.GetString("ColumnId").Trim();
                        loStrBuild.Append("        public " + (loDataType.CSharpType == null ? "string" : loDataType.CSharpType.Name) + " " + lcName + "  \r\n");
                        loStrBuild.Append("           {  \r\n");
                        loStrBuild.Append("               get { return " + loDataType.rsQueryMethod + "(" + lcTableName.Trim() + "_info.c" + lcName.Trim() + "); } \r\n");
                        loStrBuild.Append("           //    set { SetField(" + lcTableName.Trim() + "_info.c" + lcName.Trim() + ", value); } \r\n");
                        loStrBuild.Append("           } \r\n \r\n");
                        loColInfo.MoveNext();

                    }
                    loStrBuild.Append("    } \r\n");
                    loStrBuild.Append("  #endregion \r\n\r\n");

                    loStrBuild.Append("} \r\n");
                    // Writes one file per table, named by the trimmed table name and overwritten
                    // on each run.
                    WriteStringToFile(loStrBuild.ToString(), _filePath + "Classes\\" + lcTableName.Trim() + "_info.cs");
                }
            }
        }

        /// <summary>
        /// Works on every table and view in the database, not on the lbDesc selection.
        /// </summary>
        private void btCreateTableList_Click(object sender, EventArgs e)
        {
            CreatTablesList(GetAllTableNames());
        }

        /// <summary>
        /// The selected items are copied and the selection cleared before they move, because
        /// Mono's ListBox does not reindex the remaining selection when an item is removed.
        /// </summary>
        private void btLeftToRight_Click(object sender, EventArgs e)
        {
            var loItems = new System.Collections.ArrayList(lbSource.SelectedItems);
            lbSource.ClearSelected();
            foreach (var item in loItems)
            {
                lbDesc.Items.Add(item);
                lbSource.Items.Remove(item);
            }
        }

        /// <summary>
        /// Because lbSource is sorted, items moved back take their sorted place rather than their
        /// former position.
        /// </summary>
        private void btRightToLeft_Click(object sender, EventArgs e)
        {
            var loItems = new System.Collections.ArrayList(lbDesc.SelectedItems);
            lbDesc.ClearSelected();
            foreach (var item in loItems)
            {
                lbSource.Items.Add(item);
                lbDesc.Items.Remove(item);
            }
        }

        /// <summary>
        /// Only lbSource handles KeyDown, so Ctrl+A selects all items there but not in lbDesc.
        /// </summary>
        private void lbSource_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true && e.KeyCode == Keys.A)
            {
                for (int i = 0; i < this.lbSource.Items.Count; i++)
                    lbSource.SetSelected(i, true);
            }
        }
        /// <summary>
        /// The numeric overloads format the number with ToString and route it through the string
        /// overload.
        /// </summary>
        private void SetMsg(double pcMsg)
        {
            SetMsg(pcMsg.ToString());
        }
        private void SetMsg(int pcMsg)
        {
            SetMsg(pcMsg.ToString());
        }
        /// <summary>
        /// BeginInvoke queues the append on the UI thread, so ThreadLog events raised on any thread
        /// can update the box. Messages that arrive before the box has a window handle are dropped
        /// rather than queued.
        /// </summary>
        private void SetMsg(string pcMsg)
        {
            if (richTextBox1.IsHandleCreated)
                richTextBox1.BeginInvoke((MethodInvoker)delegate { SetMsgToTextBox(pcMsg); });
        }
        private void SetMsgToTextBox(string pcMsg)
        {
            // Each line is prefixed with a millisecond time stamp, and scrolling to the caret
            // keeps the newest line visible.
            richTextBox1.AppendText(DateTime.Now.ToString("HH:mm:ss.fff") + " --- " + pcMsg + "\r\n");
            richTextBox1.ScrollToCaret();
        }
        private void ThreadLog_LogInfoEvnet(string logInfo, MsgType poMsgType)
        {
            // Prefixes each log line with the name of its MsgType value.
            this.SetMsg(poMsgType.ToString() + " " + logInfo);
        }

        private void btTableColumns_Click(object sender, EventArgs e)
        {
            CreateTableColumnList(GetAllTableNames());
        }

        /// <summary>
        /// Finds tables, views and stored procedures (sysobjects types U, V and P) that have no
        /// Sys_Tables row. It inserts one row for each in a single ExcuteSqlTran call, using the
        /// name as id, name and description and storing the object type in SysType. The INSERTs are
        /// appended to lcSql, so the batch begins with the SELECT. On success the whole batch is
        /// logged and a message box is shown, and nothing runs when no objects are missing.
        /// </summary>
        private void btnTables_Click(object sender, EventArgs e)
        {
            string lcSql = " select name,type from sysobjects where type in('u','V','P') and name not in (select Tableid from sys_tables) and name<>'sysdiagrams' order by type ,name ";
            var loQuery = _DBConn.OpenQuery(lcSql);
            if (loQuery != null && loQuery.IsOpened && loQuery.RecCount > 0)
            {
                loQuery.MoveFirst();
               
                // The do-while handles the first record before calling Next, which the RecCount >
                // 0 guard above makes safe.
                do
                {
                    string name = (loQuery.GetString("name") ?? "").Replace("'", "''");
                    string type = (loQuery.GetString("type") ?? "").Replace("'", "''");
                    // Quotes in the name and type were doubled above, so a name such as O'Neil
                    // stays inside its literal.
                    lcSql += " insert sys_tables (TableId,TableName,TableDesc,TableType,IsInMemory,IsCreate,SysType,Remark)values('" + name + "','" + name + "','" + name + "','U','N','N','" + type + "','')  \r\n";
                } while (loQuery.Next());
                
                if (_DBConn.ExcuteSqlTran(lcSql))
	            {
                    SetMsg(lcSql);
                    MessageBox.Show("执行成功");
	            }
            }
        }

        /// <summary>
        /// Appends to lbDesc every table or view that has no Sys_TableColumns rows, without
        /// clearing lbDesc first, so repeated clicks add duplicates. These entries are what
        /// btCreateTC_Click then processes.
        /// </summary>
        private void btnTableColumns_Click(object sender, EventArgs e)
        {
            string lcSql = " select name,type from sysobjects where type in('u','V') and name not in (select distinct tableid from Sys_tablecolumns) and name<>'sysdiagrams' order by type ,name ";
            var loQuery = _DBConn.OpenQuery(lcSql);
            if (loQuery != null && loQuery.IsOpened && loQuery.RecCount > 0)
            {
                loQuery.MoveFirst();

                do
                {
                    lbDesc.Items.Add(new rsIdName(loQuery.GetString("name"), loQuery.GetString("name") + "(" + loQuery.GetString("type") + ")"));
                } while (loQuery.Next());
               
            }
        }

        /// <summary>
        /// Calls sp_UpdateTableColumns_2005 once for each item in lbDesc, whether or not it is
        /// selected, passing its Id as a 50-character varchar TableID. Successes are logged here,
        /// while a failure adds no message from this loop.
        /// </summary>
        private void btCreateTC_Click(object sender, EventArgs e)
        {
            foreach (rsIdName item in lbDesc.Items)
            {
                IdCollection loIdAndName = new IdCollection();
                var para1 = new SqlSPPar("TableID", SqlDbType.VarChar);
                para1.ParaLength = 50;
                para1.ParameterValue = item.Id;
                loIdAndName.Add(para1);
                if (_DBConn.ExecuteStoredProc("sp_UpdateTableColumns_2005", loIdAndName))
                {
                    this.SetMsg(item.Id + "执行  sp_UpdateTableColumns_2005  成功");
                }
                        
            }
        }

        /// <summary>
        /// Works like btCreate_Click but writes SqlUpdateRecords.sql with one UPDATE per data row.
        /// Key columns form the WHERE clause joined by and, and all other columns form the SET
        /// list. For example, int key Id 1 and Name Ann give Update Users set Name='Ann' where
        /// Id=1.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            List<rsIdName> loTables = SelectedTables();

            StringBuilder loLsb = new StringBuilder();

            foreach (var itemName in loTables)
            {
                string lcTableName = itemName.Id;
                var loColInfo = GetColumnsInfoByTableName(lcTableName);
                string lcSql = "select * from [" + (lcTableName ?? "").Replace("]", "]]") + "]";
                rsQuery loQryData = new rsQuery();
                loQryData.Open(new DataSet(), lcTableName, lcSql, _DBConn);
                if (loQryData != null && loColInfo != null && loColInfo.IsOpened && loQryData.IsOpened)
                {
                    string updateSql = "";

                    loQryData.MoveFirst();
                    for (int i = 0; i < loQryData.RecCount; i++)
                    {
                        loColInfo.MoveFirst();
                        string lcSetValues = "";
                        string lcWhere = "";
                        for (int j = 0; j < loColInfo.RecCount; j++)
                        {
                            string dataType = loColInfo.GetString("DataType");
                            string columnName = loColInfo.GetString("ColumnId");
                            string valueStr = loQryData.GetString(columnName);
                            valueStr = valueStr.Replace("'", "''");
                            if (dataType != "int" && dataType != "money")
                                valueStr = "'" + valueStr + "'";
                            if (loQryData.CurrentRow[columnName] == DBNull.Value)
                                valueStr = "null";
                            // PrimaryKey decides each column's role, so a key value appears only
                            // in the WHERE clause, never in the SET list.
                            if (loColInfo.GetBool("PrimaryKey"))
                                lcWhere += (lcWhere == "" ? "" : " and ") + columnName + "=" + valueStr;
                            else
                                lcSetValues += (lcSetValues == "" ? "" : ",") + columnName + "=" + valueStr;
                            loColInfo.MoveNext();
                        }
                        updateSql += " Update " + lcTableName + " set " + lcSetValues + " where " + lcWhere + "  \r\n";
                        loQryData.MoveNext();
                    }

                    loLsb.Append("/* ============================================================ */ \r\n");
                    loLsb.Append("/*        Table update:  " + lcTableName + "\t\t                        */  \r\n");
                    loLsb.Append("/* ============================================================ */ \r\n");
                    loLsb.Append(updateSql);
                }
            }
            // Each click overwrites SqlUpdateRecords.sql, because append defaults to false.
            WriteStringToFile(loLsb.ToString(), _filePath + "SqlUpdateRecords.sql");
        }

    }
}
