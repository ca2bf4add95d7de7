using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using FenreTix.Forms;

namespace FenreTix.Common
{
    /// <summary>
    /// 外部プロセス起動クラス
    /// </summary>
    public class ProcessManager
    {
        /// <summary>
        /// グループウェアのページをブラウザで開く
        /// </summary>
        /// <param name="page">ページ名（.pageなし）</param>
        /// <param name="args">クエリ文字列にする引数</param>
        public static void Start(string page, Dictionary<string, string> args)
        {
            string url = MainForm.gwUrl + page + ".page";
            // With no arguments the URL ends at ".page" and has no question mark.
            if (args.Count > 0)
            {
                // Keys and values are URL-encoded one by one, and a null value becomes an empty
                // parameter: {a: null} gives "?a=".
                url += "?" + String.Join("&", args.Select(a => HttpUtility.UrlEncode(a.Key) + "=" + HttpUtility.UrlEncode(a.Value ?? "")));
            }
            try
            {
                // シェル実行ではURLを開けない環境があるため、ブラウザをプログラムとして起動する
                Process.Start("iexplore.exe", url);
            }
            catch (Exception e)
            {
                // A failed launch is only logged, so the caller gets no signal.
                Logger.WriteLog(e.Message, e);
            }
        }

        /// <summary>
        /// コマンドラインを実行する
        /// </summary>
        public static int Run(string commandLine)
        {
            return Utility.executeCommand(commandLine);
        }
    }
}
