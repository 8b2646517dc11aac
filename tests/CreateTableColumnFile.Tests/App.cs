/*
 * Wraps the main window for the tests and drives it through its own controls. Each App deletes the
 * codes folder, creates and shows frmMain, sets the settings row 数据库地址 to the local server and, by
 * default, clicks btTestConn. Helpers find controls by name at any depth, set property-grid rows
 * by caption, click a button after bringing its tab to the front, and pump the message loop before
 * reading the log. Tests run one after another, because parallelization is off for the assembly,
 * and they share the prepared database, the codes folder and the static flag.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CreateTableColumnFile;
using MySqlConnector;
using SysBaseLibs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CreateTableColumnFile.Tests
{
    /// <summary>The main window as Program.Main makes it, driven through its own controls.</summary>
    public sealed class App : IDisposable
    {
        public const string ConnString = "server=127.0.0.1;port=1433;database=PririZo_Server;uid=db_user;pwd=<password>";
        /// <summary>
        /// Static, so Prepare's drop-and-create runs once per test process, and later App instances
        /// see whatever rows earlier tests left, such as Sys_Tables rows added by btnTables.
        /// </summary>
        private static bool _prepared;

        public readonly frmMain Form;

        /// <summary>Starts from no codes folder, so each test reads only what it wrote.</summary>
        public App(bool plConnect = true)
        {
            Prepare();
            // Deleted recursively, so Read finds only files this test wrote; TableWithoutMetadata,
            // for example, relies on t_bare_info.cs being absent.
            if (Directory.Exists("codes"))
                Directory.Delete("codes", true);
            Form = new frmMain();
            // Show creates the window handles and raises Load, as Application.Run would; Click
            // also needs the controls to be visible.
            Form.Show();
            SetRow("数据库地址", "127.0.0.1");
            if (plConnect)
                Click("btTestConn");
        }

        public T Get<T>(string pcName) where T : Control
        {
            // Searches all nested controls. It throws IndexOutOfRangeException when no control has
            // the name, and InvalidCastException when the control is not a T.
            return (T)Form.Controls.Find(pcName, true)[0];
        }

        public object Settings
        {
            get { return Get<PropertyGrid>("propertyGrid1").SelectedObject; }
        }

        public PropertyDescriptor Row(string pcCaption)
        {
            // Matches the caption (DisplayName), not the property name, for example 数据库地址 or
            // NameSpace; First throws InvalidOperationException when no row has it.
            return TypeDescriptor.GetProperties(Settings).Cast<PropertyDescriptor>().First(p => p.DisplayName == pcCaption);
        }

        public void SetRow(string pcCaption, string pcValue)
        {
            Row(pcCaption).SetValue(Settings, pcValue);
        }

        /// <summary>Brings the button's tab to the front and clicks it.</summary>
        public void Click(string pcButton)
        {
            Button loButton = Get<Button>(pcButton);
            Control loPage = loButton;
            while (!(loPage is TabPage))
                loPage = loPage.Parent;
            // The page must be selected first: PerformClick does nothing on a button that cannot
            // be selected, and a button on a hidden tab page is not visible.
            Get<TabControl>("tabControl1").SelectedTab = (TabPage)loPage;
            loButton.PerformClick();
            // Handles messages queued by the click before the test checks lists, files or the log.
            Application.DoEvents();
        }

        public string Log
        {
            get
            {
                Application.DoEvents();
                return Get<RichTextBox>("richTextBox1").Text;
            }
        }

        public static string[] Texts(ListBox poList)
        {
            return poList.Items.Cast<rsIdName>().Select(i => i.ToString()).ToArray();
        }

        /// <summary>Moves the named tables from the left list to the right one.</summary>
        public void Pick(params string[] paTables)
        {
            ListBox loSource = Get<ListBox>("lbSource");
            if (loSource.Items.Count == 0)
                Click("btLoadTables");
            loSource.ClearSelected();
            // Selects by Id with an exact, case-sensitive match. Pick("t_order") selects the item
            // shown as t_order(U); names not in the left list, including tables already moved
            // right, select nothing.
            for (int i = 0; i < loSource.Items.Count; i++)
                loSource.SetSelected(i, paTables.Contains(((rsIdName)loSource.Items[i]).Id));
            Click("btLeftToRight");
        }

        public static object Scalar(string pcSql, params MySqlParameter[] paParameters)
        {
            // Opens a new connection for each call and closes it with the using block. It returns
            // the first column of the first row of the first result, or null when there is none.
            using (var loConn = new MySqlConnection(ConnString))
            {
                loConn.Open();
                var loCmd = new MySqlCommand(pcSql, loConn);
                loCmd.Parameters.AddRange(paParameters);
                return loCmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Test tables: t_order (key, auto-increment, int, decimal, text with an apostrophe, and a
        /// row of NULLs), t_nokey (no key), t_bare (never given metadata), the view t_view.
        /// Sys_Tables holds t_order alone; Sys_TableColumns holds t_order and t_nokey.
        /// </summary>
        private static void Prepare()
        {
            if (_prepared)
                return;
            // The view is dropped before the tables it reads and created after them, and both
            // metadata tables are emptied before they are refilled. The second t_order row gets
            // OrderId 2 with NULL Qty and Note, the row the insert and update tests check.
            Scalar("DROP VIEW IF EXISTS t_view; DROP TABLE IF EXISTS t_order, t_nokey, t_bare;" +
                " CREATE TABLE t_order (OrderId int AUTO_INCREMENT PRIMARY KEY, Qty int, Price decimal(10,2), Note varchar(50));" +
                " INSERT INTO t_order (Qty, Price, Note) VALUES (@qty, @price, @note), (NULL, @price, NULL);" +
                " CREATE TABLE t_nokey (Code varchar(10), Amount int);" +
                " INSERT INTO t_nokey VALUES (@code, @qty);" +
                " CREATE TABLE t_bare (Id int PRIMARY KEY);" +
                " CREATE VIEW t_view AS SELECT OrderId, Note FROM t_order;" +
                " DELETE FROM Sys_Tables; DELETE FROM Sys_TableColumns;" +
                " INSERT INTO Sys_Tables (TableId, TableName, IsInMemory, SysType) VALUES (@order, @order, @n, @u);" +
                " CALL sp_UpdateTableColumns_2005(@order); CALL sp_UpdateTableColumns_2005(@nokey);",
                new MySqlParameter("@qty", 2), new MySqlParameter("@price", 3.5m), new MySqlParameter("@note", "it's"),
                new MySqlParameter("@code", "a"), new MySqlParameter("@order", "t_order"), new MySqlParameter("@nokey", "t_nokey"),
                new MySqlParameter("@n", "N"), new MySqlParameter("@u", "U"));
            // Set only after the batch succeeds, so a failed setup is tried again by the next App.
            _prepared = true;
        }

        public void Dispose()
        {
            // Only the form is disposed; the codes folder stays until the next App deletes it, and
            // database changes stay for the rest of the run.
            Form.Dispose();
        }
    }
}
