// Stand-in for the maker's library SysDataLibs: the query class of the metadata table Sys_Tables.
namespace SysDataLibs.TableClass
{
    public class Sys_Tables_Qry : rsQuery
    {
        public string TableName
        {
            get { return GetString("TableName"); }
        }

        public string SysType
        {
            get { return GetString("SysType"); }
        }

        public string IsInMemory
        {
            get { return GetString("IsInMemory"); }
        }
    }
}
