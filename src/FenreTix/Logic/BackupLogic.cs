using System;
using System.Diagnostics;
using System.Windows.Forms;
using FenreTix.Common;
using FenreTix.Constant;
using FenreTix.Forms;
using FenreTix.Properties;

namespace FenreTix.Logic
{
    /// <summary>
    /// バックアップツールロジッククラス.
    /// </summary>
    class BackupLogic
    {

        /// <summary>
        /// バックアップ
        /// </summary>
        public static void executeBackupTool()
        {
            //バックアップツールパス
            string backupPath = Settings.Default.BackupToolPath;

            // An empty setting falls back to the built-in tool chosen by OS: Windows XP selects
            // NTBackup, any other OS selects SDCLT.
            if (String.IsNullOrEmpty(backupPath))
            {
                if (Utility.checkOS() == (int)EnumConst.OSVersion.WindowsXP)
                //2003　インストール先：C:\WINDOWS\system32
                {
                    //NTBackup
                    backupPath = "NTBackup";

                }
                else
                //それ以外xp以外
                {
                    //SDCLT
                    backupPath = "SDCLT";
                }
            }

            try
            {
                // A bare name is resolved through the search path, since Process.Start uses the
                // shell by default.
                Process.Start(backupPath);
            }
            catch (System.ComponentModel.Win32Exception ex) when (ex.NativeErrorCode == 2) // ERROR_FILE_NOT_FOUND
            {
                Logger.WriteLog(ex.Message, ex);
                MessageBox.Show("バックアップツールが存在しません。", "エラー");
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
                MessageBox.Show("バックアップツールの起動に失敗しました。", "エラー");
            }

        }


    }
}
