/*
 * Reads and writes string values in the registry hive of the user logged on at the physical
 * console, not the account running this process. The active console session id leads to that
 * user's token through WTSQueryUserToken, the token yields the user's SID, and the SID names the
 * subkey of HKEY_USERS that holds their hive. Every public method reports trouble getting the
 * token or key as false rather than throwing.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security.Principal;

namespace TestCEF.Model
{
    public class AccessCurrentUserReg
    {
        #region 支持服务访问当前用户注册表

        [DllImport("Advapi32.dll", SetLastError = true)]
        private static extern bool ImpersonateLoggedOnUser(IntPtr hToken);

        [DllImport("Advapi32.dll", SetLastError = true)]
        private static extern bool RevertToSelf();

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hSnapshot);

        [DllImport("kernel32.dll")]
        static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("Wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSQueryUserToken(uint SessionId, ref IntPtr hToken);

        /// <summary>
        /// Opens RegPath under the console user's hive in HKEY_USERS, creating it for a write; null
        /// when the user's SID or the key can't be had.
        /// </summary>
        private static RegistryKey OpenCurrentUserKey(string RegPath, bool create)
        {
            string sid = string.Empty;
            // A failed token query, for example when nobody is logged on at the console, ends here
            // with null, so the read and write methods return false.
            if (!GetCurrentUserSID(ref sid))
            {
                return null;
            }
            string path = sid + "\\" + RegPath;
            return create ? Registry.Users.CreateSubKey(path) : Registry.Users.OpenSubKey(path);
        }
        public static bool ReadCurrentUserReg(string RegPath, string SubKey, ref string KeyValue)
        {
            using (RegistryKey key = OpenCurrentUserKey(RegPath, false))
            {
                if (null == key)
                {
                    return false;
                }
                // Convert.ToString turns a missing value (null) into an empty string, so an absent
                // SubKey still returns true with KeyValue set to "".
                KeyValue = Convert.ToString(key.GetValue(SubKey));
                return true;
            }
        }
        public static bool WriteCurrentUserReg(string RegPath, string SubKey, ref string KeyValue)
        {
            using (RegistryKey key = OpenCurrentUserKey(RegPath, true))
            {
                if (null == key)
                {
                    return false;
                }
                // CreateSubKey has already made any missing keys along RegPath; the value is
                // always stored as REG_SZ and KeyValue itself is left unchanged.
                key.SetValue(SubKey, KeyValue, RegistryValueKind.String);
                return true;
            }
        }
        public static bool GetCurrentUserSID(ref string CurrentUserSID)
        {
            IntPtr hToken = IntPtr.Zero;
            if (!GetCurrentUserToken(ref hToken))
            {
                return false;
            }
            try
            {
                using (WindowsIdentity identity = new WindowsIdentity(hToken))
                {
                    CurrentUserSID = identity.User.Value;
                }
            }
            finally
            {
                // The finally closes the token even if building the identity throws, so the handle
                // is not leaked on that path; the exception still reaches the caller.
                CloseHandle(hToken);
            }
            return true;
        }
        public static bool GetCurrentUserToken(ref IntPtr hCurrentUserToken)
        {
            // On success the caller owns the returned handle and must release it with CloseHandle,
            // as GetCurrentUserSID does.
            uint sessionId = WTSGetActiveConsoleSessionId();
            return WTSQueryUserToken(sessionId, ref hCurrentUserToken);
        }
        #endregion

    }
}
