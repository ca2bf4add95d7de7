/*
 * Reads and writes Windows registry values for an installed client program. It finds the program's
 * own uninstall entry to get its version and install folder, and lists installed programs as
 * quoted comma-separated rows. It also looks up runtime and mail-store locations, manages the
 * current user's proxy values, and registers a machine shutdown script with its timeouts. The
 * parameterless version and install-path lookups and the HKCU reader try the 32-bit registry view
 * first and use the 64-bit view only when that gives null or empty. Write helpers log errors and
 * return false, and readers return "" or null, so callers must check both.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using FenreTix.Common;
using System.Windows.Forms;


namespace FenreTix.Common
{
    /// <summary>
    /// Every member is static and every field is a const path relative to whichever hive or base
    /// key a method opens, so the class holds no state between calls.
    /// </summary>
    public class RegistryManager
    {
        /// <summary>
        /// Read through the 32-bit view on 64-bit Windows, this path is redirected to the
        /// Wow6432Node copy, which is why the view-based readers can reach both sets of uninstall
        /// entries with the same constant.
        /// </summary>
        private const string REG_UNINSTALL_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
        /// <summary>
        /// Lets getInstalledSoftware reach the 32-bit uninstall entries from the default view by
        /// path, without opening a separate registry view.
        /// </summary>
        private const string REG_UNINSTALL_PATH_6432 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string REG_PROXY_SETTING_PATH = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Internet Settings";
        private const string REG_JAVA_RUNTIME_ENVIRONMENT = @"SOFTWARE\JavaSoft\Java Runtime Environment";
        private const string REG_JAVA_RUNTIME_ENVIRONMENT_6432 = @"SOFTWARE\Wow6432Node\JavaSoft\Java Runtime Environment";
        /// <summary>
        /// Two parallel trees hold shutdown scripts: the group key plus its "\0" detail key, and
        /// the same pair under State\Machine. AddShutdownScript fills all four, and
        /// DeleteShutdownScript removes the tree at REG_SHUTDOWN_SCRIPTS.
        /// </summary>
        private const string REG_SHUTDOWN_SCRIPTS = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Group Policy\Scripts\Shutdown\0";
        private const string REG_SHUTDOWN_DETAIL_SCRIPTS = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Group Policy\Scripts\Shutdown\0\0";
        private const string REG_SHUTDOWN_SCRIPTS2 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Group Policy\State\Machine\Scripts\Shutdown\0";
        private const string REG_SHUTDOWN_DETAIL_SCRIPTS2 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Group Policy\State\Machine\Scripts\Shutdown\0\0";
        private const string REG_ACTIVE_COMPUTER_NAME = @"SYSTEM\CurrentControlSet\Control\ComputerName\ActiveComputerName";
        private const string REG_COMPUTER_NAME = @"SYSTEM\CurrentControlSet\Control\ComputerName\ComputerName";

        private const string REG_IDENTITIES = "Identities";
        /// <summary>
        /// The leading backslash is needed because this is appended right after an identity id,
        /// e.g. "Identities" + "\" + "{X}" + this gives "Identities\{X}\Software\...".
        /// </summary>
        private const string REG_OUTLOOK_EXPRESS = "\\Software\\Microsoft\\Outlook Express\\5.0";
        private const string REG_WINDOWS_MAIL = @"Software\Microsoft\Windows Mail";
        private const string REG_WINDOWS_LIVE_MAIL = @"Software\Microsoft\Windows Live Mail";

        /// <summary>
        /// Version keys 16.0 down to 11.0, each with a Wow6432Node twin; existX86Outlook probes
        /// them in exactly this newest-first order.
        /// </summary>
        private const string REG_OUTLOOK_2016 = @"Software\Microsoft\office\16.0\Outlook";
        private const string REG_OUTLOOK_2016_6432 = @"Software\Wow6432Node\Microsoft\office\16.0\Outlook";
        private const string REG_OUTLOOK_2013 = @"Software\Microsoft\office\15.0\Outlook";
        private const string REG_OUTLOOK_2013_6432 = @"Software\Wow6432Node\Microsoft\office\15.0\Outlook";
        private const string REG_OUTLOOK_2010 = @"Software\Microsoft\office\14.0\Outlook";
        private const string REG_OUTLOOK_2010_6432 = @"Software\Wow6432Node\Microsoft\office\14.0\Outlook";
        private const string REG_OUTLOOK_2007 = @"Software\Microsoft\office\12.0\Outlook";
        private const string REG_OUTLOOK_2007_6432 = @"Software\Wow6432Node\Microsoft\office\12.0\Outlook";
        private const string REG_OUTLOOK_2003 = @"Software\Microsoft\office\11.0\Outlook";
        private const string REG_OUTLOOK_2003_6432 = @"Software\Wow6432Node\Microsoft\office\11.0\Outlook";

        private const string REG_GROUP_POLICY_SVC = @"SYSTEM\CurrentControlSet\services\gpsvc";
        private const string REG_SYSTEM_POLICY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
        private const string REG_POWER = @"SYSTEM\CurrentControlSet\Control\Session Manager\Power";

    

        /// <summary>
        /// Alritのクライアントプログラムのバージョンを取得
        /// </summary>
        /// <returns></returns>
        public static string getClientVersion()
        {
            string version = "";
            // 32bitレジストリ
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                // The 32-bit view is searched first, and its result wins whenever it is non-empty.
                version = getClientVersion(baseKey);
            }

            if (!String.IsNullOrEmpty(version))
                return version;

            // 64bitレジストリ
            using(RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                version = getClientVersion(baseKey);
            }

            return version;
        }


        /// <summary>
        /// 指定のキーからAlritのクライアントプログラムのバージョンを取得
        /// </summary>
        /// <param name="baseKey">ベースキー</param>
        /// <returns>バージョン情報</returns>
        public static string getClientVersion(RegistryKey baseKey)
        {
            var version = "";
            var subKeyNames = new string[0];
            using (var key = baseKey.OpenSubKey(REG_UNINSTALL_PATH))
            {
                subKeyNames = key.GetSubKeyNames();
            }

            if (subKeyNames == null)
                return version;

            // Each uninstall subkey is scanned until the first one whose DisplayName equals the
            // fixed literal exactly (an ordinal, case-sensitive comparison). Its DisplayVersion
            // becomes the result, and if nothing matches the initial "" is returned.
            foreach (string subKeyName in subKeyNames)
            {
                // Each subkey is reopened by its full path from baseKey because the parent key was
                // already disposed after its names were read.
                using (var subKey = baseKey.OpenSubKey(REG_UNINSTALL_PATH + "\\" + subKeyName))
                {
                    if (subKey.GetValue("DisplayName") != null && subKey.GetValue("DisplayName").ToString() == "FenreTix3")
                    {
                        version = subKey.GetValue("DisplayVersion").ToString();
                        break;
                    }
                }
            }
            return version;
        }
        /// <summary>
        /// Alritのインストールパスを取得
        /// </summary>
        /// <returns></returns>
        public static string getInstallPath()
        {
            var installDir = "";
            // 32bitレジストリ
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                // Same two-view order as getClientVersion: a non-empty 32-bit result is returned
                // without touching the 64-bit view.
                installDir = getInstallPath(baseKey);
            }

            if (!String.IsNullOrEmpty(installDir))
                return installDir;

            // 64bitレジストリ
            using(RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                installDir = getInstallPath(baseKey);
            }

            return installDir;
        }

        private static string getInstallPath(RegistryKey baseKey)
        {
            var installDir = "";
            string[] subKeyNames = null;
            using (var key = baseKey.OpenSubKey(REG_UNINSTALL_PATH))
            {
                subKeyNames = key.GetSubKeyNames();
            }

            if (subKeyNames == null)
                return installDir;

            // Same scan as getClientVersion(RegistryKey), but the matching entry's InstallLocation
            // is returned instead of its version.
            foreach (string subKeyName in subKeyNames)
            {
                using (var subKey = baseKey.OpenSubKey(REG_UNINSTALL_PATH + "\\" + subKeyName))
                {
                    if (subKey.GetValue("DisplayName") != null && subKey.GetValue("DisplayName").ToString() == "FenreTix3")
                    {
                        // The stored text is returned unchanged, and AddShutdownScript appends the
                        // executable name to it directly, so it relies on this value ending in a
                        // path separator.
                        installDir = subKey.GetValue("InstallLocation").ToString();
                        break;
                    }
                }
            }
            return installDir;
        }

        /// <summary>
        /// インストールされているソフトウェアの一覧を取得
        /// </summary>
        /// <param name="isUser">logined user or not</param>
        /// <returns></returns>
        public static string getInstalledSoftware(bool isUser, bool isWow6432)
        {
            // Builds one CRLF-terminated row per kept entry with five quoted fields: subkey name,
            // display name, version, install date and logged flag. For example, subkey "{A}" with
            // DisplayName "Tool", DisplayVersion "1.2", no usable date, read from the user hive,
            // gives "{A}","Tool","1.2","","1".
            var dBuilder = new StringBuilder();
            var strPath = isWow6432 ? REG_UNINSTALL_PATH_6432 : REG_UNINSTALL_PATH;
            try
            {
                // localKey is reused: it first holds the uninstall parent, then each subkey in
                // turn.
                var localKey = isUser ?
                    Registry.CurrentUser.OpenSubKey(strPath) :
                    Registry.LocalMachine.OpenSubKey(strPath);
                if (localKey != null)
                {
                    // "1" marks rows read from the current user's hive, "0" rows from the machine
                    // hive.
                    var logged = isUser ? "1" : "0";
                    // The names are captured before the loop because the first iteration closes
                    // the parent key.
                    string[] names = localKey.GetSubKeyNames();
                    foreach (string name in names)
                    {
                        // Closing before reopening keeps only one key handle open at a time while
                        // walking many subkeys.
                        localKey.Close(); // 親キー、または前のサブキーを閉じる
                        localKey = isUser ?
                            Registry.CurrentUser.OpenSubKey(strPath + "\\" + name) :
                            Registry.LocalMachine.OpenSubKey(strPath + "\\" + name);

                        // Entries with no DisplayName, or an empty one, are not shown as programs
                        // and are skipped.
                        var displayName = localKey.GetValue("DisplayName")?.ToString() ?? "";
                        if (displayName == "")
                            continue;

                        var parentKeyName = localKey.GetValue("ParentKeyName")?.ToString() ?? "";
                        if (parentKeyName != "") // アップデートや言語パックや機能アップデートの場合は除外
                            continue;

                        // An absent SystemComponent keeps the entry; a present value whose text is
                        // anything other than "0", such as DWORD 1 rendered as "1", skips it.
                        if (localKey.GetValue("SystemComponent") != null && localKey.GetValue("SystemComponent").ToString() != "0") // システムコンポーネントは除外
                            continue;

                        // Embedded NUL characters are stripped so they don't end up inside the
                        // quoted field.
                        displayName = displayName.Replace("\0", "");
                        // Kept as an object: String.Format renders a null version as an empty
                        // field rather than failing.
                        var displayVersion = localKey.GetValue("DisplayVersion");
                        var installDate = getInstallDate(localKey);

                        dBuilder.Append(String.Format("\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\"\r\n", name, displayName, displayVersion, installDate, logged));
                    }
                    // Closes the last subkey opened by the loop.
                    localKey.Close();
                }
            }
            catch(Exception e)
            {
                Logger.WriteLog(e.Message, e);
                // Any exception throws away the rows built so far and returns null, so callers
                // must tell null (failure) apart from "" (no key or no kept entries).
                return null;
            }
            return dBuilder.ToString();
        }

        private static string getInstallDate(RegistryKey key)
        {
            // An absent InstallDate becomes "" and so always goes to the fallback below.
            var installDate = key.GetValue("InstallDate")?.ToString() ?? "";
            // Windows 10 の新しいバージョンでは InstallDate がまともな値を返さない場合があるので
            // 代替手段を試す

            installDate = installDate.Replace("/", "");
            // After the slashes are removed, a ten-character value with two slashes becomes eight
            // characters and is kept as is, while an empty or seven-character value goes to the
            // fallback.
            if (installDate.Length != 8) // 8桁でなければ getLastWriteTime による代替処理へ移行する
            {
                try
                {
                    // DisplayIcon is often "path,index", possibly quoted: "\"C:\app\a.exe\",0"
                    // splits to "\"C:\app\a.exe\"" and loses its quotes to become C:\app\a.exe.
                    var displayIcon = key.GetValue("DisplayIcon")?.ToString() ?? "";
                    var splited = displayIcon.Split(',')[0];
                    var trimmed = splited.Replace("\"", "");
                    // If the icon file doesn't exist, the slash-stripped registry value is
                    // returned unchanged, even if it isn't eight characters.
                    if (File.Exists(trimmed))
                    {
                        // ToShortDateString follows the current culture's short date format, so
                        // removing "/" yields eight digits only for cultures that use slashes and
                        // two-digit month and day.
                        installDate = File.GetLastWriteTime(trimmed).ToShortDateString().Replace("/", "");
                    }
                }
                catch (Exception e)
                { // 代替手段も失敗していれば空値を返すほかない
                    // The error is logged and installDate keeps the slash-stripped registry value
                    // it held before the fallback.
                    Logger.WriteLog(e.ToString());
                }
            }
            return installDate;
        }

        /// <summary>
        /// Javaのホームディレクトリを取得
        /// </summary>
        /// <returns></returns>
        public static string getJavaHome()
        {
            // IntPtr.Size of 4 means a 32-bit process, whose HKLM view is already redirected, so
            // the plain path is used. A 64-bit process names the Wow6432Node path explicitly, so
            // both read the 32-bit entries.
            var javaReg = IntPtr.Size == 4 ? REG_JAVA_RUNTIME_ENVIRONMENT : REG_JAVA_RUNTIME_ENVIRONMENT_6432;
            try
            {
                RegistryKey localKey = Registry.LocalMachine.OpenSubKey(javaReg);
                if (localKey == null)
                    return "";

                // CurrentVersion names the child key that holds the home path: a value "X" leads
                // to opening javaReg + "\X".
                string currentVersion = localKey.GetValue("CurrentVersion").ToString();
                // The parent is closed before the child is opened because localKey is reused for
                // the child.
                localKey.Close();
                if (String.IsNullOrEmpty(currentVersion))
                    return "";

                localKey = Registry.LocalMachine.OpenSubKey(javaReg + "\\" + currentVersion);
                if (localKey == null)
                    return "";

                using (localKey)
                {
                    return localKey.GetValue("JavaHome").ToString();
                }
            }
            catch (Exception e)
            {
                // Missing keys return "" above, while any exception here, including one raised by
                // reading a missing value, returns null.
                Logger.WriteLog(e.Message, e);
                return null;
            }

        }

        public static string GetOutlookExpressStoreRoot()
        {
            try
            {
                // The identity id is read through getRegistryHkcuKeyValue, so both registry views
                // are tried; null or "" means no identity is recorded and "" is returned.
                var identityId = getRegistryHkcuKeyValue(REG_IDENTITIES, "Last User ID");
                if (String.IsNullOrEmpty(identityId))
                    return "";

                // The store-root key lives under that identity, e.g. id "{X}" gives
                // "Identities\{X}\Software\Microsoft\Outlook Express\5.0".
                return getRegistryHkcuKeyValue(REG_IDENTITIES + "\\" + identityId + REG_OUTLOOK_EXPRESS, "Store Root");
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
                return null;
            }
        }

        public static string GetWindowsMailStoreRoot()
        {
            try
            {
                // getRegistryHkcuKeyValue gives null when the 64-bit view lacks the key and ""
                // when the key exists without the value, so this can return either, plus null from
                // the catch.
                return getRegistryHkcuKeyValue(REG_WINDOWS_MAIL, "Store Root");
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
                return null;
            }
        }

        public static string GetWindowsLiveMailStoreRoot()
        {
            try
            {
                return getRegistryHkcuKeyValue(REG_WINDOWS_LIVE_MAIL, "Store Root");
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
                return null;
            }
        }

        public static string getRegistryHklmKeyValue(string strPath, string strKey)
        {
            string strValue = null;
            // Opens read-only in the process's default view. A missing key skips the block and
            // null is returned.
            RegistryKey objRegKey = Registry.LocalMachine.OpenSubKey(strPath);

            if (objRegKey != null)
            {
                try
                {
                    // A missing value makes GetValue return null, ToString throws, the exception
                    // is logged, and strValue stays null, which the TryParse-based getters below
                    // depend on.
                    strValue = objRegKey.GetValue(strKey).ToString();
                }
                catch(Exception e)
                {
                    Logger.WriteLog(e.Message, e);
                }

                objRegKey.Close();
            }
            return strValue;
        }

        public static bool setCreateRegistryHklmKeyValue(string strPath, string strKey, string strValue, RegistryValueKind valueKind)
        {
            RegistryKey rKey = null;
            try
            {
                // CreateSubKey opens the key for writing, creating any missing parts of the path;
                // an exception is logged and leaves rKey null.
                rKey = Registry.LocalMachine.CreateSubKey(strPath);
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
            }

            if (rKey == null)
            {
                return false;
            }
           
            try
            {
                // With DWord kind the string is converted to a number, e.g. "30" is stored as
                // DWORD 30. Text that isn't a number throws and the method returns false.
                rKey.SetValue(strKey, strValue, valueKind);
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
                // The key is closed on the failure path too, before returning false.
                rKey.Close();
                return false;
            }
   
            rKey.Close();

            return true;
        }

        public static string getRegistryHkcuKeyValue(string strPath, string strKey)
        {
            string strValue = null;
            // The 32-bit view is searched first.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32))
            {
                strValue = getRegistryHkcuKeyValue(baseKey, strPath, strKey);
            
            }

            // Both null (key missing) and "" (value missing) fall through to the 64-bit view,
            // whose result is returned as is, even if it is null.
            if (!String.IsNullOrEmpty(strValue))
                return strValue;

            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64))
            {
                strValue = getRegistryHkcuKeyValue(baseKey, strPath, strKey);
            }

            return strValue;         
        }

        public static string getRegistryHkcuKeyValue(RegistryKey baseKey, string strPath, string strKey)
        {
            string strValue = null;

            using (var localKey = baseKey.OpenSubKey(strPath))
            {
                if (localKey != null)
                {
                    // Passing "" as the default makes a missing value return "" instead of null. A
                    // DWORD 1 comes back as "1", which getProxy compares against.
                    strValue = localKey.GetValue(strKey, "").ToString();
                }
            }

            return strValue;
        }

        public static bool setCreateRegistryHkcuKeyValue(string strPath, string strKey, string strValue, RegistryValueKind valueKind)
        {
            RegistryKey rKey = null;
            try
            {
                // Writes through Registry.CurrentUser in the process's default view, unlike the
                // reader above, which tries two explicit views.
                rKey = Registry.CurrentUser.CreateSubKey(strPath);
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
            }

            if (rKey == null)
            {
                return false;
            }

            try
            {
                rKey.SetValue(strKey, strValue, valueKind);
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
                rKey.Close();
                return false;
            }

            rKey.Close();

            return true;
        }

        public static bool isRegistryHKCUValueExists(string strPath, string strValueName)
        {
            try
            {
                // A missing key leaves rKey null, and the GetValue call then throws
                // NullReferenceException, which the catch turns into false. Other exception types
                // are not caught here.
                using (RegistryKey rKey = Registry.CurrentUser.OpenSubKey(strPath))
                {
                    if (rKey.GetValue(strValueName) != null)
                    {
                        return true;
                    }
                }
            }
            catch (NullReferenceException e)
            {
                Logger.WriteLog(e.Message, e);
            }

            return false;
        }
        /// <summary>
        /// Proxy設定取得
        /// </summary>
        /// <returns></returns>
        public static bool getProxy()
        {
            var proxyEnable = getRegistryHkcuKeyValue(REG_PROXY_SETTING_PATH, "ProxyEnable");
            // Absent or empty counts as enabled: "1" gives true, "0" or any other text gives
            // false, and a missing value gives true.
            if (String.IsNullOrEmpty(proxyEnable) || proxyEnable == "1")
                return true;
            else
                return false;
        }

        public static bool setProxy(bool blnEnable)
        {
            // The flag is stored as DWORD 1 or 0, converted from the string by the DWord kind.
            if (!setCreateRegistryHkcuKeyValue(REG_PROXY_SETTING_PATH, "ProxyEnable", blnEnable ? "1" : "0", RegistryValueKind.DWord))
                return false;

            // Only enabling writes the bypass list and the server address AdminPC + ":8080", e.g.
            // AdminPC "H" gives "H:8080". Disabling leaves both values as they were. Each step
            // stops at the first failed write, and earlier writes stay in place.
            if (blnEnable)
            {
                if (!setCreateRegistryHkcuKeyValue(REG_PROXY_SETTING_PATH, "ProxyOverride", "<local>", RegistryValueKind.String))
                    return false;

                if (!setCreateRegistryHkcuKeyValue(REG_PROXY_SETTING_PATH, "ProxyServer", Dao.SettingsDao.readSettings().AdminPC + ":8080", RegistryValueKind.String))
                    return false;

            }
            return true;
        }

        public static bool createProxySetting()
        {
            // Because getProxy treats a missing ProxyEnable as enabled, a user with no proxy
            // values at all also gets the defaults written below.
            var enable = getProxy();
            // Nothing needs creating when the proxy is off, so this counts as success.
            if (!enable) 
                return true;

            // Existing values are never overwritten; only missing ones get their defaults.
            // ProxyEnable itself is not written here.
            if (!isRegistryHKCUValueExists(REG_PROXY_SETTING_PATH, "ProxyOverride"))
            {
                if (!setCreateRegistryHkcuKeyValue(REG_PROXY_SETTING_PATH, "ProxyOverride", "<local>", RegistryValueKind.String))
                    return false;
            }
            if (!isRegistryHKCUValueExists(REG_PROXY_SETTING_PATH, "ProxyServer"))
            {
                if (!setCreateRegistryHkcuKeyValue(REG_PROXY_SETTING_PATH, "ProxyServer", Dao.SettingsDao.readSettings().AdminPC + ":8080", RegistryValueKind.String))
                    return false;
            }
            return true;
        }

        public static bool setProxyServer()
        {
            // Overwrites ProxyServer unconditionally with AdminPC + ":8080", unlike
            // createProxySetting, which writes it only when missing.
            return setCreateRegistryHkcuKeyValue(REG_PROXY_SETTING_PATH, "ProxyServer", Dao.SettingsDao.readSettings().AdminPC + ":8080", RegistryValueKind.String);
        }

        public static string getProxyServer()
        {
            var proxyServer = getRegistryHkcuKeyValue(REG_PROXY_SETTING_PATH, "ProxyServer");
            // Null (key missing) and "" both become string.Empty, so callers always get a string.
            if (String.IsNullOrEmpty(proxyServer))
                proxyServer = string.Empty;
            return proxyServer;
        }

        /// <summary>
        /// Get Subkeys and Values value pairs from Path
        /// </summary>
        /// <param name="strPath">Target Path</param>
        /// <returns>Dictionary of Sub Key and Value</returns>
        public static SortedDictionary<string, string> getHKLMSubKeys(string strPath)
        {
            // It enumerates the value names and data of this key, not its child keys. The
            // dictionary orders them by the default string comparer and is empty when the key is
            // missing.
            var localkey = Registry.LocalMachine.OpenSubKey(strPath);
            var dict = new SortedDictionary<string, string>();
            if (localkey != null)
            {
                try
                {
                    var subKeys = localkey.GetValueNames();
                    foreach (var key in subKeys)
                    {
                        // Values are rendered with ToString. An exception partway through ends the
                        // loop, and the pairs added so far are still returned.
                        dict.Add(key, localkey.GetValue(key).ToString());
                    }
                }
                catch(Exception e)
                {
                    Logger.WriteLog(e.Message, e);
                }
                localkey.Close();
            }

            return dict;
        }

        /// <summary>
        /// メールソフトウェアによるメールストアの格納先フォルダーを取得(Outlook除く)
        /// </summary>
        /// <param name="mailer"></param>
        /// <returns></returns>
        public static string GetMailStoreFolder(int mailer)
        {
            string mailStoreFolder = "";
            switch (mailer)
            {
                // Only the three mailer kinds with a registry store root return a path. The other
                // cases and unknown numbers leave "", and the getters can also return null after
                // logging an error.
                case (int)MailNum.OUTLOOK:
                    Logger.WriteLog("MAILER :OUTLOOK");
                    mailStoreFolder = "";
                    break;

                case (int)MailNum.OUTLOOK_EXPRESS:
                    Logger.WriteLog("MAILER :OUTLOOK_EXPRESS");
                    mailStoreFolder = GetOutlookExpressStoreRoot();
                    break;

                case (int)MailNum.WINDOWS_MAIL:
                    Logger.WriteLog("MAILER :WINDOWS_MAIL");
                    mailStoreFolder = GetWindowsMailStoreRoot();
                    break;

                case (int)MailNum.WINDOWS_LIVE_MAIL:
                    Logger.WriteLog("MAILER :WINDOWS_LIVE_MAIL");
                    mailStoreFolder = GetWindowsLiveMailStoreRoot();
                    break;
                case (int)MailNum.THUNDERBIRD:
                    Logger.WriteLog("MAILER :MOZILLA_THUNDERBIRD");
                    mailStoreFolder = "";
                    break;
                default:
                    break;
            }
            // String concatenation renders a null folder as empty in this log line.
            Logger.WriteLog("MailStoreFolder:" + mailStoreFolder);
            return mailStoreFolder;
        }
        public static string GetMailContactFolder(int mailer)
        {
            string mailContactFolder = "";

            switch (mailer)
            {
                case (int)MailNum.OUTLOOK:
                    // レジストリから取得は不可のため、処理なし
                    mailContactFolder = "";
                    break;

                case (int)MailNum.OUTLOOK_EXPRESS:
                    // WABファイル形式からの回収が難しいのでアドレス帳は回収しない
                    mailContactFolder = "";
                    break;

                case (int)MailNum.WINDOWS_MAIL:
                    mailContactFolder = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), @"Contacts");
                    break;

                case (int)MailNum.WINDOWS_LIVE_MAIL:
                    // Built under the local application data folder, not the roaming one.
                    mailContactFolder = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Microsoft\Windows Live\Contacts\Default");
                    break;
                case (int)MailNum.THUNDERBIRD:
                    mailContactFolder = "";
                    break;

                default:
                    break;
            }
            Logger.WriteLog("MailContactFolder:" + mailContactFolder);
            return mailContactFolder;
        }
        /// <summary>
        /// workFolder is joined by plain concatenation, so it must end with a separator: "W\" +
        /// "WindowsMail" gives "W\WindowsMail", while "W" would give "WWindowsMail". An unknown
        /// mailer returns "" and creates nothing.
        /// </summary>
        public static string GetMailExtractionFolder(int mailer, string workFolder, bool logging=true)
        {
            string FolderName = "";
            string ExtractionFolder = "";
            if (mailer == (int)MailNum.OUTLOOK)
            {
                FolderName = "OUTLOOK";
                ExtractionFolder = workFolder + "Outlook";
                if (!System.IO.Directory.Exists(ExtractionFolder))
                {
                    // CreateDirectory also creates any missing parent folders, so workFolder
                    // itself need not exist yet.
                    System.IO.Directory.CreateDirectory(ExtractionFolder);
                }
            }
            else if (mailer == (int)MailNum.OUTLOOK_EXPRESS)
            {
                FolderName = "OUTLOOK_EXPRESS";
                ExtractionFolder = workFolder + "OutlookExpress";
                if (!System.IO.Directory.Exists(ExtractionFolder))
                {
                    System.IO.Directory.CreateDirectory(ExtractionFolder);
                }
            }
            else if (mailer == (int)MailNum.WINDOWS_MAIL)
            {
                FolderName = "WINDOWS_MAIL";
                ExtractionFolder = workFolder + "WindowsMail";
                if (!System.IO.Directory.Exists(ExtractionFolder))
                {
                    System.IO.Directory.CreateDirectory(ExtractionFolder);
                }
            }
            else if (mailer == (int)MailNum.WINDOWS_LIVE_MAIL)
            {
                FolderName = "WINDOWS_LIVE_MAIL";
                ExtractionFolder = workFolder + "WindowsLiveMail";
                if (!System.IO.Directory.Exists(ExtractionFolder))
                {
                    System.IO.Directory.CreateDirectory(ExtractionFolder);
                }
            }
            else if (mailer == (int)MailNum.THUNDERBIRD)
            {
                FolderName = "THUNDERBIRD";
                ExtractionFolder = workFolder + "Thunderbird";
                if (!System.IO.Directory.Exists(ExtractionFolder))
                {
                    System.IO.Directory.CreateDirectory(ExtractionFolder);
                }
            }
            // The logging flag lets repeated callers skip the two log lines; the folder is created
            // either way.
            if (logging == true)
            {
                Logger.WriteLog("MAILER: " + FolderName);
                Logger.WriteLog("ExtractionFolder: " + ExtractionFolder);
            }

            return ExtractionFolder;
        }


        public static bool? existX86Outlook()
        {
            // null is not 32bit. this maybe Outlook2019- or Outlook365.
            string GetBitness(string regKey)
            {
                // The null-conditional call returns null when the key is missing, so a missing key
                // and a key without Bitness look the same.
                return (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKey)?.GetValue("Bitness");
            }
            // The first key that has a Bitness value decides, searched from the newest version
            // down and the native path before the Wow6432Node path. The result is true only for
            // exactly "x86", so "x64" gives false.
            string bitness = GetBitness(REG_OUTLOOK_2016);
            if(bitness!=null)
            {
                Logger.WriteLog("Outlook2016");
                return bitness == "x86";
            }

            bitness = GetBitness(REG_OUTLOOK_2016_6432);
            if (bitness != null)
            {
                Logger.WriteLog("Outlook2016");
                return bitness == "x86";
            }

            bitness = GetBitness(REG_OUTLOOK_2013);
            if (bitness != null)
            {
                Logger.WriteLog("Outlook2013");
                return bitness == "x86";
            }

            bitness = GetBitness(REG_OUTLOOK_2013_6432);
            if (bitness != null)
            {
                Logger.WriteLog("Outlook2013");
                return bitness == "x86";
            }

            bitness = GetBitness(REG_OUTLOOK_2010);
            if (bitness != null)
            {
                Logger.WriteLog("Outlook2010");
                return bitness == "x86";
            }

            bitness = GetBitness(REG_OUTLOOK_2010_6432);
            if (bitness != null)
            {
                Logger.WriteLog("Outlook2010");
                return bitness == "x86";
            }

            // For the two oldest versions any Bitness value at all gives true, whatever its text.
            if (GetBitness(REG_OUTLOOK_2007) != null || GetBitness(REG_OUTLOOK_2007_6432) != null)
            {
                Logger.WriteLog("Outlook2007");
                return true;
            }

            if (GetBitness(REG_OUTLOOK_2003) != null || GetBitness(REG_OUTLOOK_2003_6432) != null)
            {
                Logger.WriteLog("Outlook2003");
                return true;
            }
            Logger.WriteLog("Outlookがインストールされていないか、何らかの原因でレジストリに登録されていない(2019より後のバージョンなど)");
            // The nullable result has three states: true means 32-bit, false means another
            // bitness, and null means no probed key carried a Bitness value.
            return null;
        }
        public static bool existX86Outlook2010()
        {
            string bitness = string.Empty;
            // The native key wins whenever it exists, even without a Bitness value. In that case
            // bitness becomes null and the switch falls to default, returning false.
            if (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_OUTLOOK_2010) != null)
            {
                bitness = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_OUTLOOK_2010).GetValue("Bitness");
            }
            else if(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_OUTLOOK_2010_6432) != null)
            {
                bitness = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_OUTLOOK_2010_6432).GetValue("Bitness");
            }
            else
            {
                return false;
            }
            switch (bitness)
            {
                case "x86": // outlook32bit
                    return true;

                case "x64": // outlook64bit
                    return false;
                default: // not install outlook
                    return false;
            }
        }

        /// <summary>
        /// アクティブなコンピュータ名の取得
        /// </summary>
        /// <returns>アクティブなコンピュータ名</returns>
        public static string getActiveComputerName()
        {
            using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_ACTIVE_COMPUTER_NAME))
            {
                // Returns "" when the key is missing and null when the key exists without a
                // ComputerName value.
                return (key != null)
                     ? (string)key.GetValue("ComputerName")
                     : "";
            }
        }
        /// <summary>
        /// コンピュータ名の取得
        /// </summary>
        /// <returns>コンピュータ名</returns>
        public static string getComputerName()
        {
            using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_COMPUTER_NAME))
            {
                return (key != null)
                     ? (string)key.GetValue("ComputerName")
                     : "";
            }
        }

        /// <summary>
        /// shutdownスクリプトを削除する
        /// </summary>
        public static void DeleteShutdownScript()
        {
            // Passing false means a missing key raises no exception. The whole tree is removed,
            // including its "\0" detail child.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(REG_SHUTDOWN_SCRIPTS, false);
        }

        /// <summary>
        /// shutdownスクリプトを追加する
        /// </summary>
        public static void AddShutdownScript(string userName)
        {
            // Nothing in this method catches exceptions, so a failed create or write propagates
            // with the earlier keys already written.
            var regKey = Registry.LocalMachine.CreateSubKey(REG_SHUTDOWN_SCRIPTS);
            regKey.SetValue("DisplayName", @"ローカル グループ ポリシー", RegistryValueKind.String);
            regKey.SetValue("FileSysPath", @"C:\WINDOWS\System32\GroupPolicy\Machine", RegistryValueKind.String);
            regKey.SetValue("GPO-ID", @"LocalGPO", RegistryValueKind.String);
            regKey.SetValue("GPOName", @"ローカル グループ ポリシー", RegistryValueKind.String);
            regKey.SetValue("SOM-ID", @"Local", RegistryValueKind.String);
            regKey.Close();

            regKey = Registry.LocalMachine.CreateSubKey(REG_SHUTDOWN_DETAIL_SCRIPTS);
            // ExecTime is written as QWORD 0.
            regKey.SetValue("ExecTime", 0, RegistryValueKind.QWord);
            // IsPowerShell is written only in the first tree; the State\Machine detail key below
            // gets no such value.
            regKey.SetValue("IsPowerShell", 0, RegistryValueKind.DWord);
            // The script's arguments are the user name followed by " A", e.g. "u1" gives "u1 A".
            regKey.SetValue("Parameters", userName + " A", RegistryValueKind.String);
            // getInstallPath is called again for each tree and searches the uninstall entries each
            // time. An empty result leaves just the bare executable name as the script path.
            regKey.SetValue("Script", getInstallPath() + "ClientBackup.exe", RegistryValueKind.String);
            regKey.Close();

            regKey = Registry.LocalMachine.CreateSubKey(REG_SHUTDOWN_SCRIPTS2);
            regKey.SetValue("DisplayName", @"ローカル グループ ポリシー", RegistryValueKind.String);
            regKey.SetValue("FileSysPath", @"C:\WINDOWS\System32\GroupPolicy\Machine", RegistryValueKind.String);
            regKey.SetValue("GPO-ID", @"LocalGPO", RegistryValueKind.String);
            regKey.SetValue("GPOName", @"ローカル グループ ポリシー", RegistryValueKind.String);
            regKey.SetValue("SOM-ID", @"Local", RegistryValueKind.String);
            regKey.Close();

            regKey = Registry.LocalMachine.CreateSubKey(REG_SHUTDOWN_DETAIL_SCRIPTS2);
            regKey.SetValue("ExecTime", 0, RegistryValueKind.QWord);
            regKey.SetValue("Parameters", userName + " A", RegistryValueKind.String);
            regKey.SetValue("Script", getInstallPath() + "ClientBackup.exe", RegistryValueKind.String);
            regKey.Close();
            Logger.WriteLog("set registry of shutdown script.");
        }

        /// <summary>
        /// ShutdownScriptのTimeoutを追加する
        /// </summary>
        public static void setShutdownScriptTimeout(int value)
        {
            // The int becomes a string that the DWord kind converts back to a number. The bool
            // result is not passed on, so a failed write only shows in the log.
            setCreateRegistryHklmKeyValue(REG_GROUP_POLICY_SVC, "PreshutdownTimeout", value.ToString(), RegistryValueKind.DWord);
        }

        /// <summary>
        /// ShutdownScriptのTimeoutを取得する
        /// </summary>
        /// <returns>取得は失敗した場合は-1</returns>
        public static int getShutdownScriptTimeout()
        {
            var reg = getRegistryHklmKeyValue(REG_GROUP_POLICY_SVC, "PreshutdownTimeout");
            int value = -1;
            // Int32.TryParse sets its out argument on every call, so a missing value (null) gives
            // 0 rather than the initial -1, and a stored DWORD 90 read back as "90" gives 90.
            Int32.TryParse(reg, out value);
            return value;
        }

        /// <summary>
        /// 各ScriptのTimeoutを追加する
        /// </summary>
        public static void setScriptTimeout(int value)
        {
            // Stored as a DWORD through the same string round trip as setShutdownScriptTimeout.
            // Write failures show only in the log.
            setCreateRegistryHklmKeyValue(REG_SYSTEM_POLICY, "MaxGPOScriptWait", value.ToString(), RegistryValueKind.DWord);
        }

        /// <summary>
        /// 各ScriptのTimeoutを取得する
        /// </summary>
        /// <returns>取得は失敗した場合は-1</returns>
        public static int getScriptTimeout()
        {
            var reg = getRegistryHklmKeyValue(REG_SYSTEM_POLICY, "MaxGPOScriptWait");
            int value = -1;
            // As in getShutdownScriptTimeout, a failed parse sets value to 0, overwriting the
            // initial -1.
            Int32.TryParse(reg, out value);
            return value;
        }
        /// <summary>
        /// 高速スタートアップを取得する
        /// </summary>
        /// <returns>取得は失敗した場合は0</returns>
        public static int getFastStartup()
        {
            var value = getRegistryHklmKeyValue(REG_POWER, "HiberbootEnabled");
            int def = 0;
            // A DWORD 1 read back as "1" gives 1, and a missing value (null) makes TryParse set
            // def to 0.
            Int32.TryParse(value, out def);
            return def;
        }
    }
}
