/*
 * xUnit tests that drive the generator's Windows Forms UI from startup through settings,
 * connection checks, logging and SQL default-value text. Most tests go through the App helper,
 * which sets grid rows, clicks buttons and reads the log. The connection test needs a reachable
 * database: the log must already report success before a wrong password is tried.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CreateTableColumnFile.Tests
{
    /// <summary>Start, the settings grid, the connection test, the log panel.</summary>
    public class SettingsTests
    {
        [Fact]
        public void Start_OpensMainWindowAndMakesCodesFolders()
        {
            string lcTitle = null, lcTabs = null;
            // The timer is started before the entry point is invoked because that call does not
            // return while the main window is open; the tick reads the window on the message loop
            // and then closes it.
            var loTimer = new Timer { Interval = 200 };
            loTimer.Tick += (s, e) =>
            {
                loTimer.Stop();
                Form loForm = Application.OpenForms[0];
                lcTitle = loForm.Text;
                lcTabs = string.Join(",", ((TabControl)loForm.Controls.Find("tabControl1", true)[0]).TabPages.Cast<TabPage>().Select(p => p.Text));
                loForm.Close();
            };
            loTimer.Start();
            // The folder is removed first so the later assertion proves that startup created it.
            if (Directory.Exists("codes"))
                Directory.Delete("codes", true);
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);

            Assert.Equal("表对象生成器", lcTitle);
            Assert.Equal("基本参数,生成操作", lcTabs);
            Assert.True(Directory.Exists(Path.Combine("codes", "Classes")));
        }

        [Fact]
        public void SettingsGrid_RowsFeedConnectionStringAndNamespace()
        {
            using (var loApp = new App(false))
            {
                var laCaptions = new[] { "NameSpace", "项目名称", "数据库地址", "数据库端口", "数据库名称", "数据库用户", "数据库密码" };
                // The display names must come back in exactly this order, which is the order the
                // grid lists the rows.
                Assert.Equal(laCaptions, TypeDescriptor.GetProperties(loApp.Settings).Cast<PropertyDescriptor>().Select(p => p.DisplayName).ToArray());
                Assert.True(loApp.Row("项目名称").IsReadOnly);
                Assert.False(loApp.Row("数据库地址").IsReadOnly);

                loApp.SetRow("NameSpace", "My.Space");
                loApp.SetRow("数据库地址", "host1");
                loApp.SetRow("数据库端口", "1500");
                loApp.SetRow("数据库名称", "db1");
                loApp.SetRow("数据库用户", "user1");
                loApp.SetRow("数据库密码", "pw1");
                var loSettings = (SetProperties)loApp.Settings;
                // Host and port are joined with a comma, so "host1" and "1500" become
                // "server=host1,1500".
                Assert.Equal("server=host1,1500;database=db1;uid=user1;pwd=pw1;", loSettings.GetConnString());
                Assert.Equal("My.Space", loSettings.NameSpace);
            }
        }

        [Fact]
        public void TestConnection_LogsSuccessAndOnWrongPasswordTheErrorLines()
        {
            using (var loApp = new App())
            {
                Assert.Contains("连接成功！", loApp.Log);
                loApp.SetRow("数据库密码", "wrong");
                // With the wrong password the log must also carry the failing command, the message
                // and error code 1045.
                loApp.Click("btTestConn");
                string lcLog = loApp.Log;
                Assert.Contains("连接失败！", lcLog);
                Assert.Contains("Error Command:Open", lcLog);
                Assert.Contains("Error Message:", lcLog);
                Assert.Contains("Error ErrorMessage:1045", lcLog);
            }
        }

        [Fact]
        public void LogPanel_ShowsTimeTypeAndText()
        {
            using (var loApp = new App(false))
            {
                SysBaseLibs.ThreadLog.LogInfo("hello");
                // Each line must be a millisecond time stamp, " --- ", the entry type and then the
                // text.
                Assert.Matches(@"(^|\n)\d\d:\d\d:\d\d\.\d{3} --- Info hello(\r?\n|$)", loApp.Log);
            }
        }

        [Fact]
        public void GetDefaultSQLStr_QuotesTextTypesOnly()
        {
            using (var loForm = new frmMain())
            {
                // Type names are matched despite padding spaces: money and int come back unquoted,
                // and varchar is wrapped in single quotes.
                Assert.Equal("\"+x+\"", loForm.GetDefaultSQLStr("x", " money "));
                Assert.Equal("\"+x+\"", loForm.GetDefaultSQLStr("x", "int"));
                Assert.Equal("'\"+x+\"'", loForm.GetDefaultSQLStr("x", "varchar"));
            }
        }
    }
}
