// Stand-in for the maker's library SysDataLibs: stored-procedure parameters.
using System.Collections.Generic;
using System.Data;

namespace SysDataLibs
{
    public class SqlSPPar
    {
        public SqlSPPar(string pcName, SqlDbType poType)
        {
            ParameterName = pcName;
        }

        public string ParameterName { get; private set; }
        public int ParaLength { get; set; }
        public object ParameterValue { get; set; }
    }

    public class IdCollection : List<SqlSPPar>
    {
    }
}
