using System.ComponentModel;
using System.Windows.Forms;

namespace CreateTableColumnFile
{
    /// <summary>
    /// Edited in a Windows Forms property grid: Description and Category supply the help text and
    /// grouping shown there, and every value can be replaced before GetConnString builds the
    /// connection string.
    /// </summary>
    public partial class SetProperties
    {
        /// <summary>
        /// 服务器名
        /// </summary>
        [Description("服务器名"), Category("数据库链接配置")]
        public string SERVER
        {
            get { return _server; }
            set { _server = value; }
        }

        private string _server = "203.0.113.10";

        /// <summary>
        /// 数据库名
        /// </summary>
        [Description("数据库名"), Category("数据库链接配置")]
        public string database
        {
            get { return _database; }
            set { _database = value; }
        }

        private string _database = "DemoDb";

        /// <summary>
        /// 登录用户名
        /// </summary>
        [Description("登录用户名"), Category("数据库链接配置")]
        public string uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private string _uid = "sa";
        /// <summary>
        /// 登录密码
        /// </summary>
        [Description("登录密码"), Category("数据库链接配置")]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }

        private string _pwd = "YOUR_PASSWORD";

        /// <summary>
        /// 是否要创建表类的相关方法
        /// </summary>
        [Description("是否要创建表类的相关方法"), Category("其他配置")]
        public bool IsCreateMotheds
        {
            get { return _IsCreateMotheds; }
            set { _IsCreateMotheds = value; }
        }

        /// <summary>
        /// Defaults to true, so the related methods are generated unless turned off.
        /// </summary>
        private bool _IsCreateMotheds = true;

        /// <summary>
        /// 获取连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetConnString()
        {
            // Values are joined as they stand, with no quoting or escaping, so a ';' or '=' inside
            // any of them splits the string into extra keys. A null field becomes an empty value,
            // e.g. a null password gives "pwd=;".
            return "server=" + pcDBAddr + "," + pcDBPortNum + ";database=" + pcDBName + ";uid=" + pcDBUserName + ";pwd=" + pcDBPassWord + ";";
        }
    }
}
