/*
 * Builds server URLs, posts form data over HTTPS, and decides whether a patch should be applied.
 * It does this by comparing the server's three-part version string with the client version read
 * from the registry. getURL joins the host from settings, a fixed port and path, and an action
 * name, and post and subclasses send requests to it. Both version strings go through
 * getVersionFromString, so comparisons are numeric part by part.
 */
using FenreTix.Common;
using FenreTix.Dao;
using FenreTix.Forms;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FenreTix.Wao
{
    public class BaseWao
    {
        public static string getURL(String strAction)
        {
            return "https://" +  SettingsDao.readSettings().AdminPC + ":5506/radix/client/" + strAction;
        }

        /// <summary>
        /// アルリットクライアントのバージョンアップを行っているかをチェックするメソッド
        /// </summary>
        /// <returns></returns>
        public static bool isApplyPatch(string strFenreTixVersion)
        {

            //クライアントに上がっているバージョンをレジストリから取得
            string strInstallVersion = RegistryManager.getClientVersion();

            Logger.WriteLog("SERVER VERSION : " + strFenreTixVersion);
            Logger.WriteLog("CLIENT VERSION : " + strInstallVersion);
            // If either version is missing, no comparison is possible, so the user is told and no
            // patch is applied.
            if (String.IsNullOrEmpty(strFenreTixVersion) || String.IsNullOrEmpty(strInstallVersion))
            {
                Logger.WriteLog("バージョンの比較に失敗しました。");
                MessageBox.Show("バージョンの比較に失敗しました。", "エラー");
                return false;
            }

            Version versionCurrent = getVersionFromString(strFenreTixVersion);
            Version versionInstalled = getVersionFromString(strInstallVersion);

            // The comparison is numeric, so server "0.3.10" counts as newer than installed "0.3.9"
            // because 10 > 9 in the third part. A patch is applied only when the server is newer
            // and the user is a Windows admin; a non-admin is asked to switch users instead.
            if (versionInstalled < versionCurrent)
            {
                if (!MainForm.isWindowsAdmin)
                {
                    MessageBox.Show("修正パッチが見つかりました。管理者ユーザに変更し、修正パッチを適用してください。", "FenreTix3");
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        public static bool isLatestPatch(string strFenreTixVersion)
        {
            string strInstallVersion = RegistryManager.getClientVersion();

            Version versionCurrent = getVersionFromString(strFenreTixVersion);
            Version versionInstalled = getVersionFromString(strInstallVersion);

            // Unlike isApplyPatch, this has no empty checks, messages or logging, and returns true
            // when the installed version equals or exceeds the server's.
            return versionInstalled >= versionCurrent;
        }

        /// <summary>
        /// バージョン例："0.3.4"
        /// </summary>
        public static Version getVersionFromString(String versionString)
        {
            // Only exactly three dot-separated digit groups match. "1.2" or "1.2.3-beta" fall back
            // to new Version(), which is 0.0 and compares lower than any three-part version, even
            // 0.0.0. A group larger than int.MaxValue makes int.Parse throw.
            bool isMatch = Regex.IsMatch(versionString, @"^[0-9]+\.[0-9]+\.[0-9]+$");
            if (!isMatch)
            {
                return new Version();
            }
            string[] verArray = versionString.Split('.');
            return new Version(int.Parse(verArray[0]), int.Parse(verArray[1]), int.Parse(verArray[2]));
        }

        /// <summary>
        /// Posts the form fields to the page as UserWao does and returns the reply's bytes.
        /// </summary>
        protected byte[] post(String strAction, System.Collections.Specialized.NameValueCollection p)
        {
            using (System.Net.WebClient wc = new System.Net.WebClient())
            {
                wc.Proxy = null;
                // These are static ServicePointManager settings, so the certificate check and the
                // disabled Expect: 100-continue apply to the whole process, not just this client.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                System.Net.ServicePointManager.Expect100Continue = false;
                return wc.UploadValues(getURL(strAction), p);
            }
        }

        public Boolean OnRemoteCertificateValidationCallback(Object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // The server certificate is accepted only when the platform reports no chain, name or
            // availability errors.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
