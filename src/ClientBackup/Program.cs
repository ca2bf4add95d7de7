/*
 * Console entry point that logs environment details, requires a user ID and a backup category as
 * its first two arguments, takes an optional third flag, and passes all three to
 * BackupLogic.ExecuteBackup; the end marker is logged even if the backup throws.
 */
using System;
using ClientBackup.Logic;
using FenreTix.Common;

namespace ClientBackup
{
    class Program
    {
        static void Main(string[] args)
        {
            Utility.SetChristianEra();

            Logger.WriteLog("ClientBackup Start");
            Logger.WriteLog(string.Format("Version: {0}", RegistryManager.getClientVersion()));
            Logger.WriteLog(string.Format("OS ProductName: {0}", Utility.getWindowsProductName()));
            Logger.WriteLog(string.Format("OS Version: {0}", Environment.OSVersion.VersionString));
            Logger.WriteLog(string.Format("LogonUser: {0}", Environment.UserName));
            Logger.WriteLog(string.Format("MachineName: {0}", Environment.MachineName));

            //パラメータ長チェック
            if (args.Length < 2) {
                // With fewer than two arguments, the program logs this message and the end marker,
                // then returns without running any backup.
                Logger.WriteLog("パラメータがありません。");
                Logger.WriteLog("ClientBackup End");
                return;
            }

            //第１引数 ユーザーID
            string userID = args[0];
            //第２引数 バックアップ対象の種類
            string dataCategory = args[1];
            //第３引数（省略可）
            string flag = "";
            // When the third argument is omitted, flag stays an empty string and is still passed
            // on.
            if (args.Length > 2) {
                flag = args[2];
            }

            Logger.WriteLog("パラメータ:" + userID + ", " + dataCategory + ", " + flag);

            try
            {
                BackupLogic logic = new BackupLogic();
                logic.ExecuteBackup(userID, dataCategory, flag);
            }
            finally
            {
                Logger.WriteLog("ClientBackup End");
            }
        }
    }
}
