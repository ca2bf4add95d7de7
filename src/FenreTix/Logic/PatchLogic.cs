using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

using FenreTix.Common;

namespace FenreTix.Logic
{
    class PatchLogic
    {
        ///<summary>
        ///修正パッチ適用
        ///</summary>
        public static void applyPatch()
        {

            // インストールパス取得
            string strInstallPath = RegistryManager.getInstallPath();
            string strPatchFile = strInstallPath + "patch.zip";

            // 修正パッチ取得
            byte[] patchByte = new Wao.PatchWao().downloadPatch();
            // Nothing is written to disk when the download returns null.
            if (patchByte == null) return;

            // ローカルに修正パッチ作成
            try
            {
                // FileMode.Create overwrites any patch.zip left from an earlier run.
                using (FileStream fs = new FileStream(strPatchFile, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(patchByte, 0, patchByte.Length);
                }
            }
            catch (Exception ex)
            {
                // エラー発生
                Common.Logger.WriteLog(ex.Message, ex);
                System.Windows.Forms.MessageBox.Show("修正パッチのローカルへの書き込みに失敗しました。管理者に問い合わせてください。", "エラー");
                return;
            }

            // Zip解凍Exe起動
            try
            {
                // Removing the old patch folder first means update.bat only sees files from this
                // archive.
                deletePatch();
                string FileName = strInstallPath + @"unzip.exe";
                // Any trailing backslash is trimmed from the target directory, because a backslash
                // just before the closing quote would escape that quote in the command-line
                // argument.
                string Argument = "\"" + strPatchFile + "\"" + " -d " + "\"" + strInstallPath.TrimEnd('\\') + "\"";

                // デバック
                Common.Logger.WriteLog("FILE NAME" + FileName);
                Common.Logger.WriteLog("ARGMENT" + Argument);

                Process p = new Process();
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.FileName = FileName;
                p.StartInfo.Arguments = Argument;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;

                p.Start();

                // デバック
                // 標準エラーは並行して読み、どちらのパイプも詰まらせない
                System.Threading.Tasks.Task<string> error = p.StandardError.ReadToEndAsync();
                Common.Logger.WriteLog("出力:" + p.StandardOutput.ReadToEnd());
                Common.Logger.WriteLog("エラー:" + error.Result);

                p.WaitForExit();

                // デバック
                Common.Logger.WriteLog("終了コード:" + p.ExitCode.ToString());

                // The archive is deleted before the exit code is checked, so it is removed whether
                // or not extraction succeeded.
                System.IO.File.Delete(strPatchFile);

                // 展開に失敗したパッチは適用しない（1は警告のみで、展開は済んでいる）
                if (p.ExitCode > 1)
                {
                    throw new Exception("unzip.exe 終了コード:" + p.ExitCode.ToString());
                }
            }
            catch (Exception ex)
            {
                // エラー
                Common.Logger.WriteLog(ex.Message, ex);
                System.Windows.Forms.MessageBox.Show("修正パッチの展開に失敗しました。管理者に問い合わせてください。", "エラー");
                return;
            }

            // パッチ適用Exe起動
            try
            {
                // デバック
                Common.Logger.WriteLog("FILE NAME" + strInstallPath + @"patch\update.bat");
                Common.Logger.WriteLog("ARGMENT" + "\"" + strInstallPath + "\"");

                // update.bat starts only after a successful extraction, and the method blocks
                // until the script finishes.
                Process p = new Process();
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.FileName = strInstallPath + @"patch\update.bat";
                p.StartInfo.Arguments = "\"" + strInstallPath + "\"";
                p.StartInfo.CreateNoWindow = true;
                p.Start();

                // 待機
                p.WaitForExit();
            }
            catch (Exception ex)
            {
                // エラー発生
                Common.Logger.WriteLog(ex.Message, ex);
                System.Windows.Forms.MessageBox.Show("修正パッチの適用に失敗しました。管理者に問い合わせてください。", "エラー");
                return;
            }

        }

        ///<summary>
        ///修正パッチ削除
        ///</summary>
        public static void deletePatch()
        {
            // 更新前にパッチフォルダが存在すれば削除しておく
            string strPatchPath = RegistryManager.getInstallPath() + "patch";
            if (System.IO.Directory.Exists(strPatchPath))
            {
                System.IO.Directory.Delete(strPatchPath, true);
            }
        }

    }
}
