using System;
using System.Configuration;

namespace TestCEF.Model
{
    /// <summary>
    /// Shared objects and the SDK settings, read from App.config's appSettings.
    /// </summary>
    public static class MCommon
    {
        public static HttpServer pHttpServer = new HttpServer();

        // 360 SDK
        public static string App_Ids = ConfigurationManager.AppSettings["App_Ids"];
        public static ulong QIH_Ids = string.IsNullOrEmpty(ConfigurationManager.AppSettings["QIH_Ids"]) ? 0 : Convert.ToUInt64(ConfigurationManager.AppSettings["QIH_Ids"]);
        public static string U360_user_id = ConfigurationManager.AppSettings["U360_user_id"];

        // 联想 SDK；LY_Token 由登录回调填写
        public static string LY_AppInfo = ConfigurationManager.AppSettings["LY_AppInfo"];
        public static string LY_PriKey = ConfigurationManager.AppSettings["LY_PriKey"];
        public static string LY_Token = string.Empty;

        /// <summary>
        /// Seconds since 1970-01-01 UTC, as time() returns them.
        /// </summary>
        public static long ConvertDateTimeInt(DateTime time)
        {
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }
    }
}
