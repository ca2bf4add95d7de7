/*
 * Uploads a software-list string to the server as one CSV file in a multipart/form-data POST that
 * the method builds by hand. The body is the part header, then the UTF-8 bytes of softData, then
 * the closing boundary, written in that order after ContentLength is set to their summed length.
 * Errors are logged and swallowed and nothing is returned, so callers get no signal of success or
 * failure.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using FenreTix.Common;

namespace FenreTix.Wao
{
    class SoftwareWao : BaseWao
    {
        public static void uploadData(string softData)
        {
            try
            {
                // The same encoding is used for the header, the data and the closing boundary, so
                // the summed byte lengths match what is written.
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("utf-8");

                //テキスト、ファイルの境界線
                string boundary = Environment.TickCount.ToString();

                string url = BaseWao.getURL("ClientSoftwareUpload.page");

                //HttpWebRequestの作成
                System.Net.HttpWebRequest webreq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                // The boundary is the millisecond tick count as text (e.g. 123456). softData is
                // written unescaped, so that text must not appear inside it.
                webreq.Method = "POST";
                //リクエストのContent-Typeを設定
                webreq.ContentType = "multipart/form-data; boundary=" +
                    boundary;
                webreq.Proxy = null;

                //送信するデータを作成
                string senddata =
                    "--" + boundary + "\r\n" +
                    "Content-Disposition: form-data; name=\"upfile\"; filename=\"" +
                    RegistryManager.getComputerName() + ".csv\"; " + "\r\n" +
                    "Content-Type: application/octet-stream\r\n" +
                    "Content-Transfer-Encoding: binary\r\n\r\n";

                //ファイルの情報部分をバイト型配列に変換
                byte[] postContents = enc.GetBytes(senddata);

                //データの終端を示すバウンダリと改行のバイト型配列
                senddata = "\r\n--" + boundary + "--\r\n";
                // The closing delimiter starts with CRLF so the file bytes end before the final
                // --boundary-- line.
                byte[] boundaryBytes = enc.GetBytes(senddata);

                //ファイルのバイナリデータを取得する
                byte[] fileBytes = enc.GetBytes(softData);

                //POSTデータ全体のバイト型配列を作成する
                webreq.ContentLength =
                    postContents.Length + boundaryBytes.Length + fileBytes.Length;

                //POST送信するためのストリームを取得する
                System.IO.Stream reqStrm = webreq.GetRequestStream();

                //ファイル情報を送信する
                reqStrm.Write(postContents, 0, postContents.Length);

                //送信するファイルのバイナリデータを送信する
                reqStrm.Write(fileBytes, 0, fileBytes.Length);

                //終端を示すバウンダリ文字列を送信する
                reqStrm.Write(boundaryBytes, 0, boundaryBytes.Length);

                // No response is read. The stream is closed and the request aborted, so the
                // server's reply and status are never checked.
                reqStrm.Close();

                webreq.Abort();
            }
            catch (Exception e)
            {
                // Every exception, including a failure to build the request, ends here and is only
                // logged.
                Logger.WriteLog(e.Message, e);
            }
        }
    }
}
