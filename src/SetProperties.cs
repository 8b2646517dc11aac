/*
 * Holds the generator's settings (namespace, project name, database address, port, database name,
 * user and password) as private fields. The constructor passes each field's name to MakePara and
 * adds the result to the ValueParameters base, so a property grid can show and edit them. frmMain
 * shows an instance in its property grid, reads NameSpace and TablesClassName when writing the
 * table-name class, and asks it for a connection string when testing the connection.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using SysBaseLibs;

namespace CreateTableColumnFile
{
    #region MyProperties
    public partial class SetProperties : ValueParameters
    {
        /// <summary>
        /// These initial values match the defaults passed to MakePara in the constructor, except
        /// for the namespace, whose default there is empty.
        /// </summary>
        private string pcDBName = "PririZo_Server";
        private string pcNameSpace = "SysDataLibs";
        private string pcProjectName = "PririZo_Server";
        private string pcDBAddr = "db.example";
        private string pcDBPortNum = "1433";
        private string pcDBUserName = "db_user";
        private string pcDBPassWord = "<password>";

        public SetProperties()
        {
            // Each entry pairs an editor kind (ExpandableProperties, ReadOnlyCom,
            // StringDropdownWithEvent or StringEditor) with a name spelled exactly as its private
            // field. Only the namespace entry passes a non-empty last argument.
            this.Add(this.MakePara(this.ExpandableProperties, "pcNameSpace", this.GetType(), "pcNameSpace", "NameSpace", "", "NameSpace", "BeforSelectedIndexChanged"));
            this.Add(this.MakePara(this.ReadOnlyCom, "pcProjectName", this.GetType(), "pcProjectName", "项目名称", "PririZo_Server", "项目名称", ""));
            this.Add(this.MakePara(this.StringDropdownWithEvent, "pcDBAddr", this.GetType(), "pcDBAddr", "数据库地址", "db.example", "数据库地址", ""));
            this.Add(this.MakePara(this.StringEditor, "pcDBPortNum", this.GetType(), "pcDBPortNum", "数据库端口", "1433", "数据库端口", ""));
            this.Add(this.MakePara(this.StringEditor, "pcDBName", this.GetType(), "pcDBName", "数据库名称", "PririZo_Server", "数据库名称", ""));
            this.Add(this.MakePara(this.StringEditor, "pcDBUserName", this.GetType(), "pcDBUserName", "数据库用户", "db_user", "数据库用户", ""));
            this.Add(this.MakePara(this.StringEditor, "pcDBPassWord", this.GetType(), "pcDBPassWord", "数据库密码", "<password>", "数据库密码", ""));

        }

        public string NameSpace
        {
            get { return pcNameSpace; }
            set { pcNameSpace = value; }
        }
        /// <summary>
        /// Derived from the project name, e.g. PririZo_Server gives PririZo_Server_Schemas; this is
        /// the class name emitted into Tn.cs.
        /// </summary>
        public string TablesClassName
        {
            get { return pcProjectName + "_Schemas"; }
        }

        public string ProjectName
        {
            get
            {
                return pcProjectName;
            }
            set
            {
                pcProjectName = value;
            }
        }

        public string DBName
        {
            get
            {
                return pcDBName;
            }
            set
            {
                pcDBName = value;
            }
        }
    }      
    #endregion

}
