/*
 * Clicks the form's buttons against the tables App prepares, then checks the files written under
 * codes, the log text, the two table lists and the rows in Sys_Tables and Sys_TableColumns. Every
 * test makes its own App, so it starts with an empty codes folder and a connection click. Database
 * changes carry over to later tests, such as registered tables or recreated column rows. Buttons
 * that may open extra windows are clicked while a timer closes those windows.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using MySqlConnector;
using Xunit;

namespace CreateTableColumnFile.Tests
{
    /// <summary>The buttons of 生成操作 against the tables App makes in the stand-in.</summary>
    public class GenerateTests
    {
        private static string Read(string pcFile)
        {
            return File.ReadAllText(Path.Combine("codes", pcFile));
        }

        /// <summary>Clicks the button, closing any message box it shows; answers how many it closed.</summary>
        private static int ClickClosingDialogs(App poApp, string pcButton)
        {
            int lnDialogs = 0;
            // A Windows Forms timer ticks on the UI thread, so it keeps ticking while PerformClick
            // waits inside a modal window's own message loop. Every 100 ms it closes and counts
            // each open form other than frmMain.
            using (var loTimer = new Timer { Interval = 100 })
            {
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loForm in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain)).ToArray())
                    {
                        lnDialogs++;
                        loForm.Close();
                    }
                };
                loTimer.Start();
                // Returns only after the click handler, and any modal window it opened, is done;
                // the using block then stops and disposes the timer.
                poApp.Click(pcButton);
            }
            return lnDialogs;
        }

        /// <summary>
        /// Gives the SysType of the Sys_Tables row with that TableId, or null when no row has it.
        /// </summary>
        private static string Registered(string pcTable)
        {
            return (string)App.Scalar("SELECT SysType FROM Sys_Tables WHERE TableId = @t", new MySqlParameter("@t", pcTable));
        }

        /// <summary>
        /// Entries read name(SysType), as in t_order(U) and the view t_view(V); the stored
        /// procedure in the database must not appear with (P).
        /// </summary>
        [Fact]
        public void LoadTables_ListsTablesAndViews()
        {
            using (var loApp = new App())
            {
                loApp.Click("btLoadTables");
                string[] laTexts = App.Texts(loApp.Get<ListBox>("lbSource"));
                Assert.Contains("t_order(U)", laTexts);
                Assert.Contains("t_view(V)", laTexts);
                Assert.DoesNotContain(laTexts, t => t.EndsWith("(P)"));
            }
        }

        /// <summary>
        /// Moves t_order right and back, then selects all of lbSource with Ctrl+A and moves every
        /// item, leaving the left list empty.
        /// </summary>
        [Fact]
        public void PickTables_MovesSelectionBothWaysAndCtrlASelectsAll()
        {
            using (var loApp = new App())
            {
                ListBox loSource = loApp.Get<ListBox>("lbSource"), loDesc = loApp.Get<ListBox>("lbDesc");
                loApp.Pick("t_order");
                Assert.Equal(new[] { "t_order(U)" }, App.Texts(loDesc));
                Assert.DoesNotContain("t_order(U)", App.Texts(loSource));

                loDesc.SetSelected(0, true);
                loApp.Click("btRightToLeft");
                Assert.Empty(loDesc.Items);
                Assert.Contains("t_order(U)", App.Texts(loSource));

                loSource.ClearSelected();
                // OnKeyDown is protected, so it is invoked by reflection to raise KeyDown with
                // Ctrl+A.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(loSource, new object[] { new KeyEventArgs(Keys.Control | Keys.A) });
                int lnCount = loSource.Items.Count;
                Assert.Equal(lnCount, loSource.SelectedItems.Count);
                loApp.Click("btLeftToRight");
                Assert.Empty(loSource.Items);
                Assert.Equal(lnCount, loDesc.Items.Count);
            }
        }

        /// <summary>
        /// The NameSpace row sets the namespace line. The class name PririZo_Server_Schemas is the
        /// database name of App.ConnString plus _Schemas. The summary shows the U and N that
        /// Prepare stored for t_order, and lines end with a space before \r\n.
        /// </summary>
        [Fact]
        public void TableList_WritesConstantsAndSummaries()
        {
            using (var loApp = new App())
            {
                loApp.SetRow("NameSpace", "My.Space");
                loApp.Click("btCreateTableList");
                string lcText = Read("Tn.cs");
                Assert.Contains("namespace My.Space \r\n", lcText);
                Assert.Contains("    public class PririZo_Server_Schemas \r\n", lcText);
                Assert.Contains("         /// t_order ( Table Type:U; IsInMemory:N ) \r\n         /// </summary> \r\n" +
                    "        public const string t_order = \"t_order\";", lcText);
                Assert.Contains("public const string t_view = \"t_view\";", lcText);
            }
        }

        /// <summary>
        /// Columns come under a banner of = signs around t_order, in the order
        /// Note,OrderId,Price,Qty, not in the declaration order OrderId,Qty,Price,Note.
        /// </summary>
        [Fact]
        public void ColumnList_WritesColumnsByColumnId()
        {
            using (var loApp = new App())
            {
                loApp.Click("btTableColumns");
                Assert.Contains("===========================t_order======================\r\n   Note,OrderId,Price,Qty \r\n", Read("Columnslist.cs"));
            }
        }

        /// <summary>
        /// Traced on the first t_order row: the Note it's becomes 'it''s' with its quote doubled,
        /// OrderId 1 and Qty 2 stay bare, and the decimal Price 3.5 is written quoted as '3.50'. In
        /// the second row, the NULL Note and Qty are written as null.
        /// </summary>
        [Fact]
        public void InsertScript_QuotesAllButIntAndMoney()
        {
            using (var loApp = new App())
            {
                loApp.Pick("t_order");
                loApp.Click("btCreate");
                Assert.Contains(" insert into t_order (Note,OrderId,Price,Qty) values ('it''s',1,'3.50',2)", Read("SqlRecords.sql"));
                Assert.Contains(" insert into t_order (Note,OrderId,Price,Qty) values (null,2,'3.50',null)", Read("SqlRecords.sql"));
            }
        }

        /// <summary>
        /// The key OrderId goes only into the where clause and the other columns go, in name order,
        /// into set, quoted and nulled as in the insert script.
        /// </summary>
        [Fact]
        public void UpdateScript_SetsNonKeysWhereKeys()
        {
            using (var loApp = new App())
            {
                loApp.Pick("t_order");
                loApp.Click("button1");
                Assert.Contains(" Update t_order set Note='it''s',Price='3.50',Qty=2 where OrderId=1", Read("SqlUpdateRecords.sql"));
                Assert.Contains(" Update t_order set Note=null,Price='3.50',Qty=null where OrderId=2", Read("SqlUpdateRecords.sql"));
            }
        }

        /// <summary>
        /// One file holds both the t_order_info and t_order_Qry classes. The int column Qty becomes
        /// Int32, and the key lookup doubles quotes in pcOrderId.
        /// </summary>
        [Fact]
        public void ClassFiles_WriteInfoAndQryClassesThatParse()
        {
            using (var loApp = new App())
            {
                loApp.Pick("t_order");
                loApp.Click("btCreatClass");
                string lcText = Read(Path.Combine("Classes", "t_order_info.cs"));
                Assert.Contains("public class t_order_info : ITableInfo", lcText);
                Assert.Contains("public class t_order_Qry : rsQuery", lcText);
                Assert.Contains("public Int32 Qty", lcText);
                Assert.Contains("OrderId='\"+pcOrderId.Replace(\"'\",\"''\")+\"'\"", lcText);

                // Unknown types such as rsXmlNode give CS0246; syntax errors are numbered CS1xxx.
                CompilerResults loResults = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(), lcText);
                Assert.Empty(loResults.Errors.Cast<CompilerError>().Where(e => e.ErrorNumber.StartsWith("CS1")).Select(e => e.ErrorText));
            }
        }

        /// <summary>
        /// Deletes every registration except t_order, then expects one window, the insert for
        /// t_view in the log, and rows for the view (V), the bare table (U) and the stored
        /// procedure (P), the last under its lower-case name.
        /// </summary>
        [Fact]
        public void RegisterTables_InsertsMissingObjectsInOneGo()
        {
            using (var loApp = new App())
            {
                App.Scalar("DELETE FROM Sys_Tables WHERE TableId <> @t", new MySqlParameter("@t", "t_order"));
                Assert.Equal(1, ClickClosingDialogs(loApp, "btnTables"));
                Assert.Contains(" insert sys_tables (TableId,TableName,TableDesc,TableType,IsInMemory,IsCreate,SysType,Remark)values('t_view','t_view','t_view','U','N','N','V','')", loApp.Log);
                Assert.Equal("V", Registered("t_view"));
                Assert.Equal("U", Registered("t_bare"));
                Assert.Equal("P", Registered("sp_updatetablecolumns_2005"));
            }
        }

        /// <summary>
        /// Prepare ran the column procedure only for t_order and t_nokey. So t_bare, with no column
        /// rows, is added to lbDesc, and t_order is not.
        /// </summary>
        [Fact]
        public void TablesWithoutColumns_AreAddedToTheRightList()
        {
            using (var loApp = new App())
            {
                loApp.Click("btnTableColumns");
                string[] laTexts = App.Texts(loApp.Get<ListBox>("lbDesc"));
                Assert.Contains("t_bare(U)", laTexts);
                Assert.DoesNotContain("t_order(U)", laTexts);
            }
        }

        /// <summary>
        /// Removes t_nokey's column rows, then expects the procedure to restore one row for each of
        /// Code and Amount and to log a success line; COUNT(*) comes back as a long, hence 2L.
        /// </summary>
        [Fact]
        public void CreateColumnMetadata_RunsTheProcedurePerTable()
        {
            using (var loApp = new App())
            {
                App.Scalar("DELETE FROM Sys_TableColumns WHERE TableId = @t", new MySqlParameter("@t", "t_nokey"));
                loApp.Pick("t_nokey");
                loApp.Click("btCreateTC");
                Assert.Equal(2L, App.Scalar("SELECT COUNT(*) FROM Sys_TableColumns WHERE TableId = @t", new MySqlParameter("@t", "t_nokey")));
                Assert.Contains("t_nokey执行  sp_UpdateTableColumns_2005  成功", loApp.Log);
            }
        }

        /// <summary>
        /// t_bare has no column metadata, so the column list leaves it out and no class file is
        /// written for it; the File.Exists check holds because App starts with no codes folder.
        /// </summary>
        [Fact]
        public void TableWithoutMetadata_IsSkippedByColumnListAndClassFiles()
        {
            using (var loApp = new App())
            {
                loApp.Click("btTableColumns");
                Assert.DoesNotContain("t_bare", Read("Columnslist.cs"));
                loApp.Pick("t_bare");
                loApp.Click("btCreatClass");
                Assert.False(File.Exists(Path.Combine("codes", "Classes", "t_bare_info.cs")));
            }
        }

        /// <summary>
        /// With no key column, the update line ends in an empty where clause padded with spaces.
        /// Amount=2 and Code='a' come from Prepare's row, and the class file gets no constructor
        /// taking a DBConnSql.
        /// </summary>
        [Fact]
        public void TableWithoutKey_GetsEmptyWhereAndNoLookupConstructor()
        {
            using (var loApp = new App())
            {
                loApp.Pick("t_nokey");
                loApp.Click("button1");
                loApp.Click("btCreatClass");
                Assert.Contains(" Update t_nokey set Amount=2,Code='a' where   \r\n", Read("SqlUpdateRecords.sql"));
                Assert.DoesNotContain("DBConnSql poDBConn", Read(Path.Combine("Classes", "t_nokey_info.cs")));
            }
        }

        /// <summary>
        /// The first click registers whatever is still missing, whether or not an earlier test did.
        /// A second click must then open no window and add nothing to the log.
        /// </summary>
        [Fact]
        public void RegisterTables_WhenAllAreRegistered_RunsNothingAndShowsNoMessage()
        {
            using (var loApp = new App())
            {
                ClickClosingDialogs(loApp, "btnTables");
                string lcLog = loApp.Log;
                Assert.Equal(0, ClickClosingDialogs(loApp, "btnTables"));
                Assert.Equal(lcLog, loApp.Log);
            }
        }
    }
}
