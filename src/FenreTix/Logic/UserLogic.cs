/*
 * Changes local Windows user full names with the net user command, either for the current user or
 * for names the server reports as unsynchronized, and stores share-folder credentials with cmdkey.
 * The two full-name methods check MainForm.isWindowsAdmin first, and every value placed into a
 * command passes through stripQuotes.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Web;

using FenreTix.Forms;
using FenreTix.Common;
using FenreTix.Wao;

namespace FenreTix.Logic
{
    class UserLogic
    {
        /// <summary>
        /// Returns true when nothing needed changing, either because the process is not running as
        /// Windows admin or because the name already equals Utility.getFullName(). Returns false
        /// only when net user exits non-zero, after showing an error box.
        /// </summary>
        public static bool changeFullName(string strFullName)
        {
            if (MainForm.isWindowsAdmin == false)
            {
                return true ;
            }

            if (strFullName == Utility.getFullName() )
            {
                return true ;
            }

            int exitStatus = Utility.executeCommand(@"net user """ + stripQuotes(Environment.UserName) + @""" /fullname:""" + stripQuotes(strFullName) + "\"");
            
            if (exitStatus != 0)
            {
                MessageBox.Show("フルネームの変更が失敗しました。", "エラー");

                return false;
            }
            return true ;
        }

        public static void fullNameSynchronization()
        {
            if (MainForm.isWindowsAdmin == false)
            {
                return;
            }

            UserWao wao = new UserWao();

            //1. サーバーから同期されていない戻すにフルネームを取得
            string fullname_list = wao.getUnsynchronizedFullName();

            if (String.IsNullOrEmpty(fullname_list))
            {
                return;
            }

            //2. ローカルのフルネームをサーバーから返されたフルネームで上書きする
            string systemNameList = "";
            // The server list holds comma-separated entries, each a URL-encoded
            // systemName=fullName pair. An entry without '=' makes wkStr[1] throw, and that
            // exception is not caught here.
            foreach (string fullname in fullname_list.Split(','))
            {
                string[] wkStr = fullname.Split('=');
                string systemName = HttpUtility.UrlDecode(wkStr[0], System.Text.Encoding.GetEncoding("utf-8"));
                string fullName = HttpUtility.UrlDecode(wkStr[1], System.Text.Encoding.GetEncoding("utf-8"));

                Logger.WriteLog("フルネーム同期処理");
                if (Utility.executeCommand(@"net user """ + stripQuotes(systemName) + @""" /fullname:""" + stripQuotes(fullName) + "\"") == 0)
                {
                    // Builds a comma-separated list of the names that succeeded, for example
                    // "u1,u2", so that only those are reported as synchronized.
                    if (!String.IsNullOrEmpty(systemNameList))
                    {
                        systemNameList += ",";
                    }
                    systemNameList += systemName;
                }
            }

            //3. 同期完了を送信
            if (!String.IsNullOrEmpty(systemNameList))
            {
                wao.fullNameSynchronizationComplete(systemNameList);
            }
        }

        /// <summary>
        /// 共有フォルダ認証情報の登録
        /// </summary>
        public static void credentialShareFolder(string adminPC, string userName, string password)
        {
            StringBuilder command = new StringBuilder();
            command.Append(@"cmdkey ");
            command.Append(@"/add:""" + stripQuotes(adminPC) + @""" ");
            command.Append(@"/user:""" + stripQuotes(userName) + @""" ");
            command.Append(@"/pass:""" + stripQuotes(password) + @""" ");

            // Each value is wrapped in double quotes, so spaces in the host, user or password stay
            // within one argument.
            ProcessManager.Run(command.ToString());
        }

        /// <summary>
        /// コマンド引数から二重引用符を取り除く
        /// </summary>
        private static string stripQuotes(string value)
        {
            // Removes every double quote so that no value can end its quoted argument early; null
            // becomes "". Example: ab"c becomes abc.
            return (value ?? "").Replace("\"", "");
        }
    }
}
