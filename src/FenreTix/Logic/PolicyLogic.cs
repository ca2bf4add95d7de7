/*
 * Applies local security policy and handles locked local accounts. reflectPolicySetting turns a
 * dot-separated policy string into a secedit security template in a temporary policyWork folder
 * and applies it with secedit /configure. On success it records the policy ID and date in
 * settings; in every case it reports the result through the monitoring call and removes the work
 * folder. getLockoutUserList lists local users for which isLockout, which parses net user output,
 * returns true. executeUnlock reactivates one account with net user /active.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using FenreTix.Common;
using FenreTix.Forms;
using System.IO;
using System.DirectoryServices;

namespace FenreTix.Logic
{
    class PolicyLogic
    {
        /// <summary>
        /// ポリシー設定
        /// </summary>
        /// <param name="strPolicySetting">ポリシー設定</param>
        public static void reflectPolicySetting(string strPolicySetting) {
            // 管理者権限でない場合は処理停止
            if (!MainForm.isWindowsAdmin) return;

            // 引数がない場合は処理停止
            if (string.IsNullOrEmpty(strPolicySetting)) return;
            // 作成処理フォルダ
            string folderPath = RegistryManager.getInstallPath() + @"policyWork\";
            // The work folder holds the template, a copy of the security database and the secedit
            // log. It is deleted in the finally block.
            if (!System.IO.Directory.Exists(folderPath)) {
                System.IO.Directory.CreateDirectory(folderPath);
            }

            // A string with fewer than 14 fields throws IndexOutOfRangeException when a missing
            // field is read, and the catch below only logs it.
            try {
                // 引数は"."区切りで「ポリシーID.日時.最小文字数.最短有効期間.最長有効期間.履歴の保存数.複雑さの有効無効.アカウントロック閾値.リセット時間.ロック時間.CDドライブ.Floppy.プリンタドライバ.DASD」とする。
                string[] strSettings = strPolicySetting.Split('.');
                // ポリシー設定
                List<string> listSecurity = new List<string>();
                listSecurity.Add("[Unicode]");
                listSecurity.Add("Unicode=yes");
                listSecurity.Add("[Version]");
                listSecurity.Add("signature=\"$CHICAGO$\"");
                listSecurity.Add("Revision=1");
                // The Unicode and Version headers come first. The [System Access] values that
                // follow are copied verbatim from the fields, with no range check in this method.
                listSecurity.Add("[System Access]");
                // 最小パスワード長
                listSecurity.Add("MinimumPasswordLength = " + strSettings[2]);
                // パスワードの最短有効期間（日）
                listSecurity.Add("MinimumPasswordAge = " + strSettings[3]);
                // パスワードの最長有効期間（日） 無期限は「-1」
                string maximumPasswordAge = strSettings[4];
                // secedit uses -1 for passwords that never expire, so an incoming 0 is mapped to
                // -1; any other value passes through unchanged.
                if (strSettings[4] == "0") {
                    maximumPasswordAge = "-1";
                }
                listSecurity.Add("MaximumPasswordAge = " + maximumPasswordAge);
                // パスワードの履歴を保存する数
                listSecurity.Add("PasswordHistorySize = " + strSettings[5]);
                // 複雑さの要件を適用
                listSecurity.Add("PasswordComplexity = " + strSettings[6]);
                // アカウントロックアウトのしきい値
                listSecurity.Add("LockoutBadCount = " + strSettings[7]);
                // アカウントロックアウトのしきい値が0以外の場合のみ指定
                if (strSettings[7] != "0") {
                    // リセット可能な時間（分）
                    listSecurity.Add("ResetLockoutCount = " + strSettings[8]);
                    // アカウントのロック時間（分）
                    listSecurity.Add("LockoutDuration = " + strSettings[9]);
                }
                // ポリシー適用先
                listSecurity.Add("[Registry Values]");
                // CDドライブ
                listSecurity.Add("MACHINE\\Software\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon\\AllocateCDRoms=1,\"" + strSettings[10] + "\"");
                // Floppyディスク
                listSecurity.Add("MACHINE\\Software\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon\\AllocateFloppies=1,\"" + strSettings[11] + "\"");
                // プリンタドライバ
                listSecurity.Add("MACHINE\\System\\CurrentControlSet\\Control\\Print\\Providers\\LanMan Print Services\\Servers\\AddPrinterDrivers=4," + strSettings[12]);
                // リムーバブルメディア（"null"の場合は指定しない）
                if (strSettings[13] != "null") {
                    // As in the lines above, the number before the comma is the registry value
                    // type: 1 for a quoted string value and 4, used for printer drivers, for a
                    // DWORD.
                    listSecurity.Add("MACHINE\\Software\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon\\AllocateDASD=1,\"" + strSettings[13] + "\"");
                }
                // ポリシーの説明
                listSecurity.Add("[Profile Description]");
                // The description joins the policy ID and update date with an underscore; for
                // example, fields A and B give A_B.
                listSecurity.Add("Description=" + strSettings[0] + "_" + strSettings[1]);
                // ポリシーテンプレートファイル
                string templatePath = folderPath + "template.inf";
                // If writing the template fails the method returns early, and the finally block
                // still deletes the work folder.
                if (!Utility.write(templatePath, listSecurity, false)) {
                    // ポリシー設定ファイルの作成に失敗
                    return;
                }

                // データベースファイル
                string databasePath = folderPath + @"secedit.sdb";
                if (!System.IO.File.Exists(databasePath)) {
                    // The system security database is copied into the work folder, so /configure
                    // uses the copy as its database.
                    System.IO.File.Copy(@"C:\Windows\security\Database\" + "secedit.sdb", databasePath);
                }
                // ポリシー適用
                int processCode = Utility.executeCommand(@"secedit /configure /db " + "\"" + databasePath + "\"" + " /cfg " + "\"" + templatePath + "\"" + " /log " + "\"" + folderPath + strSettings[0].Replace("\"", "") + ".log" + "\"");

                // Exit code 3 counts as success alongside 0, so in both cases the policy ID and
                // date are saved and success is reported. Any other code only reports failure and
                // leaves the saved policy unchanged.
                switch (processCode) {
                    // 処理正常
                    case 0:
                    // 再起動必要
                    case 3:
                        // ポリシーの情報を設定ファイルで保持しておく
                        Dao.SettingsEntity settings = Dao.SettingsDao.readSettings();
                        settings.PolicyID = strSettings[0];
                        settings.PolicyUpdateDate = strSettings[1];
                        Dao.SettingsDao.writeSettings(settings);
                        // 成功モニタリング
                        new Wao.MonitoringWao().monitoring("0", "1", null);
                        break;
                    // 処理エラー
                    default:
                        // 失敗モニタリング
                        new Wao.MonitoringWao().monitoring("0", "2", null);
                        break;
                }
            } catch (Exception ex) {
                Logger.WriteLog(ex.Message, ex);
            } finally {
                try {
                    // Deletion errors are ignored so that a locked file cannot turn a completed
                    // apply into an exception.
                    System.IO.Directory.Delete(folderPath, true);
                } catch (Exception) { 
                }
            }
        }
        
        /// <summary>
        /// ロックアウトユーザーリスト取得
        /// </summary>
        /// <returns></returns>
        public static SortedDictionary<string, string> getLockoutUserList() 
            {
            // ローカルコンピュータを取得してディレクトリエントリクラスのサブエントリを生成し
            // クラス名がユーザーならリストに追加する
            System.DirectoryServices.DirectoryEntry local = new DirectoryEntry("WinNT://" + Environment.MachineName);
            // Keys are account names in sorted order, and values are each account's FullName
            // property. net user is run once per local user.
            SortedDictionary<string, string> userList = new SortedDictionary<string, string>();
            foreach (DirectoryEntry diren in local.Children)
            {
                if (diren.SchemaClassName == "User" && isLockout(diren.Name))
                {
                    userList.Add(diren.Name, diren.Properties["FullName"].Value.ToString());
                }
            }
            return userList;
        }

        /// <summary>
        /// 指定ユーザーがアカウントロック中かを判定する
        /// ※net user [user]を実行して
        /// 結果から"アカウント有効              Yes"ならfalse
        /// 結果から"アカウント有効              No"ならtrueを返却する
        /// </summary>
        /// <returns></returns>
        private static bool isLockout(string strUser)
        {
            bool isAccountActive = false;
            Process p = new Process();
            p.StartInfo.FileName = "net";
            p.StartInfo.Arguments = "user \"" + strUser + "\"";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();
            p.WaitForExit();

            string line = "";
            while ((line = p.StandardOutput.ReadLine()) != null)
            {
                // Only the line with this Japanese label is read, so output in another language
                // never matches and the method returns false. A matching line without Yes, such as
                // No, yields true.
                if (line.IndexOf("アカウント有効") > -1) {
                    if (line.IndexOf("Yes") > -1)
                    {
                        isAccountActive = false;
                        break;
                    }
                    else
                    {
                        isAccountActive = true;
                        break;
                    }
                }
            }

            // Despite the variable name, the value returned is true when the account is not
            // enabled.
            return isAccountActive;
        }

        /// <summary>
        /// アンロック実行
        /// </summary>
        /// <param name="strUser">ユーザー</param>
        /// <returns></returns>
        public static bool executeUnlock(string strUser) {
            // Only the text before the first '/' is used as the user name; e.g. abc/xyz runs net
            // user "abc" /active. Quotes are stripped so the name cannot close the quoted
            // argument. Returns true when the command exits with 0.
            string[] localSplit = strUser.Split('/');
            return Utility.executeCommand("net user " + "\"" + localSplit[0].Replace("\"", "") + "\"" + " /active") == 0;
        }
    }
}
