// Stand-in for the maker's library SysBaseLibs: the log the program writes to and listens on.
using System;

namespace SysBaseLibs
{
    public enum MsgType { Info, Error, Exception }

    public delegate void LogInfoHandler(string logInfo, MsgType poMsgType);

    public static class ThreadLog
    {
        public static event LogInfoHandler LogInfoEvnet;

        public static void LogInfo(string pcMsg)
        {
            Raise(pcMsg, MsgType.Info);
        }

        public static void LogErr(string pcMsg)
        {
            Raise(pcMsg, MsgType.Error);
        }

        public static void LogException(Exception ex)
        {
            Raise(ex.Message, MsgType.Exception);
        }

        private static void Raise(string pcMsg, MsgType poMsgType)
        {
            var loHandler = LogInfoEvnet;
            if (loHandler != null)
                loHandler(pcMsg, poMsgType);
        }
    }
}
