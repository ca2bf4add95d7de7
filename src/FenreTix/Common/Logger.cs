using System;
using System.IO;
using System.Text;

namespace FenreTix.Common
{
    /// <summary>
    /// ログ出力クラス
    /// Appends dated lines to a log file in the program's folder, named after the program.
    /// </summary>
    public class Logger
    {
        private static readonly object lockObject = new object();

        /// <summary>
        /// ログファイルのパス
        /// </summary>
        private static string LogFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName) + ".log"); }
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        public static void WriteLog(string message)
        {
            lock (lockObject)
            {
                try
                {
                    File.AppendAllText(LogFilePath, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + message + Environment.NewLine, Encoding.UTF8);
                }
                catch (Exception)
                {
                    // ログ出力の失敗で処理を止めない
                }
            }
        }

        /// <summary>
        /// ログ出力（例外情報付き）
        /// </summary>
        public static void WriteLog(string message, Exception ex)
        {
            WriteLog(message + Environment.NewLine + ex);
        }
    }
}
