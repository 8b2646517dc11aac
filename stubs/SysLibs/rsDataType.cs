// Stand-in for the maker's library SysDataLibs: maps a SQL column type to a C# type and to the
// rsQuery getter that reads it.
using System;

namespace SysDataLibs
{
    public class rsDataType
    {
        private readonly string _sqlType;

        public rsDataType(string pcSqlType)
        {
            _sqlType = (pcSqlType ?? "").Trim().ToLower();
        }

        public int ColPrecision { get; set; }
        public int ColLength { get; set; }
        public int ColDecimal { get; set; }

        /// <summary>Null where no C# type maps.</summary>
        public Type CSharpType
        {
            get
            {
                switch (_sqlType)
                {
                    case "bit":
                        return typeof(bool);
                    case "int":
                    case "smallint":
                    case "tinyint":
                        return typeof(int);
                    case "decimal":
                    case "numeric":
                        return ColDecimal == 0 && ColPrecision > 0 && ColPrecision <= 9 ? typeof(int) : null;
                }
                return _sqlType.Contains("char") || _sqlType.Contains("text") ? typeof(string) : null;
            }
        }

        public string rsQueryMethod
        {
            get
            {
                Type loType = CSharpType;
                return loType == typeof(bool) ? "GetBool" : loType == typeof(int) ? "GetInt" : "GetString";
            }
        }
    }
}
