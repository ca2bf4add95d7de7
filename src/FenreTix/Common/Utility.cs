using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FenreTix.Constant;
using FenreTix.Forms;

namespace FenreTix.Common
{
    /// <summary>
    /// 共通処理クラス
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Webアクセスの試行回数
        /// </summary>
        private const int RETRY_COUNT = 3;

        /// <summary>
        /// OSバージョンを取得（EnumConst.OSVersionの値、0はXP）
        /// </summary>
        public static int checkOS()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT)
            {
                return (int)EnumConst.OSVersion.Other;
            }
            Version v = os.Version;
            if (v.Major == 5 && v.Minor == 1) return (int)EnumConst.OSVersion.WindowsXP;
            if (v.Major == 5 && v.Minor == 2) return (int)EnumConst.OSVersion.WindowsXPPro;
            if (v.Major == 6 && v.Minor == 0) return (int)EnumConst.OSVersion.WindowsVista;
            if (v.Major == 6 && v.Minor == 1) return (int)EnumConst.OSVersion.Windows7;
            if (v.Major == 6 && v.Minor == 2) return (int)EnumConst.OSVersion.Windows8;
            if (v.Major == 6 && v.Minor == 3) return (int)EnumConst.OSVersion.Windows81;
            if (v.Major == 10) return (int)EnumConst.OSVersion.Windows10;
            return (int)EnumConst.OSVersion.Other;
        }

        /// <summary>
        /// コマンドラインを cmd.exe /c で非表示実行し、終了コードを返す
        /// </summary>
        public static int executeCommand(string strCommand)
        {
            return execute("cmd.exe", "/c " + strCommand, "");
        }

        /// <summary>
        /// プログラムを非表示実行し、終了を待って終了コードを返す
        /// </summary>
        /// <param name="strFile">プログラム</param>
        /// <param name="strArguments">引数</param>
        /// <param name="strWorkingDirectory">作業フォルダ（空なら現在のフォルダ）</param>
        public static int execute(string strFile, string strArguments, string strWorkingDirectory)
        {
            using (Process p = new Process())
            {
                p.StartInfo.FileName = strFile;
                p.StartInfo.Arguments = strArguments;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                if (!String.IsNullOrEmpty(strWorkingDirectory))
                {
                    p.StartInfo.WorkingDirectory = strWorkingDirectory;
                }
                p.Start();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>
        /// ログオン中のWindowsユーザのフルネームを取得
        /// </summary>
        public static string getFullName()
        {
            try
            {
                using (DirectoryEntry user = new DirectoryEntry("WinNT://" + Environment.MachineName + "/" + Environment.UserName + ",user"))
                {
                    return (user.Properties["FullName"].Value ?? "").ToString();
                }
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
                return "";
            }
        }

        /// <summary>
        /// ファイルにUnicodeで書き込む
        /// </summary>
        /// <returns>書き込めたらtrue</returns>
        public static bool write(string strPath, List<string> lines, bool append)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(strPath, append, Encoding.Unicode))
                {
                    foreach (string line in lines)
                    {
                        writer.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
                return false;
            }
        }

        /// <summary>
        /// フォームを最前面に表示
        /// </summary>
        public static void SetTopMost(Form form)
        {
            form.TopMost = true;
        }

        /// <summary>
        /// ログオンスクリプトを実行する
        /// </summary>
        public static void runLoginScript()
        {
            try
            {
                using (DirectoryEntry user = new DirectoryEntry("WinNT://" + Environment.MachineName + "/" + Environment.UserName + ",user"))
                {
                    string script = (user.Properties["LoginScript"].Value ?? "").ToString();
                    if (!String.IsNullOrEmpty(script))
                    {
                        executeCommand("\"" + Environment.GetEnvironmentVariable("LOGONSERVER") + @"\NETLOGON\" + script + "\"");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.WriteLog(e.Message, e);
            }
        }

        /// <summary>
        /// スレッドのカルチャを西暦（グレゴリオ暦）にする
        /// </summary>
        public static void SetChristianEra()
        {
            CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.DateTimeFormat.Calendar = new GregorianCalendar();
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>
        /// Windowsの製品名をレジストリから取得
        /// </summary>
        public static string getWindowsProductName()
        {
            return RegistryManager.getRegistryHklmKeyValue(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
        }

        /// <summary>
        /// ユーザ名をAESで暗号化しBase64にする（グループウェアのlogin_code）
        /// </summary>
        public string getAesUserName()
        {
            byte[] keySource = Encoding.UTF8.GetBytes(FenreTixConst.AES_KEY);
            using (Aes aes = Aes.Create())
            using (SHA256 sha256 = SHA256.Create())
            using (MD5 md5 = MD5.Create())
            {
                aes.Key = sha256.ComputeHash(keySource);
                aes.IV = md5.ComputeHash(keySource);
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                byte[] plain = Encoding.UTF8.GetBytes(MainForm.userName ?? "");
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                }
            }
        }

        /// <summary>
        /// Webアクセスを失敗時に数回やり直す。すべて失敗したら最後の例外を投げる
        /// </summary>
        public void ExecuteWithRetry(Action action)
        {
            for (int i = 1; ; i++)
            {
                try
                {
                    action();
                    return;
                }
                catch (Exception e)
                {
                    if (i >= RETRY_COUNT)
                    {
                        throw;
                    }
                    Logger.WriteLog("RETRY " + i + ":" + e.Message);
                    Thread.Sleep(1000);
                }
            }
        }
    }
}
