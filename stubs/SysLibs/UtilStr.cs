// Stand-in for the maker's library SysBaseLibs: string helpers and the id/name pair the lists show.
namespace SysBaseLibs
{
    public static class UtilStr
    {
        /// <summary>Upper-cased and trimmed.</summary>
        public static string UAndT(string pcStr)
        {
            return (pcStr ?? "").ToUpper().Trim();
        }
    }

    public class rsIdName
    {
        public rsIdName(string pcId, string pcName)
        {
            Id = pcId;
            Name = pcName;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
