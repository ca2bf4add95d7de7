/*
 * Calls three full-text-search pages on the server and turns their replies into result codes and
 * out values. Each public method builds a BackupWao.WebClientEx with the caller's CookieContainer
 * and runs one HTTP request inside Utility.ExecuteWithRetry. Any exception that escapes the
 * request is logged and returned as FenreTixConst.FULL_TEXT_SEARCH_OTHER_FAILURE. Otherwise the
 * reply is URL-decoded and split into name=value entries, and return_code and the other known keys
 * are copied out. The three methods share no fields and need no call order; they share only the
 * process-wide ServicePointManager settings that each of them sets again.
 */
using System;
using System.Text;
using System.Net;
using FenreTix.Common;
using FenreTix.Constant;
using System.Collections.Specialized;
using System.Web;

namespace FenreTix.Wao
{
    class FullTextSearchWAO : BaseWao
    {        
        /// <summary>
        /// クライアント情報の有効確認
        /// </summary>
        /// <param name="argIndexLastUpdate">最終更新日</param>
        /// <param name="argCC">Cookie情報</param>
        /// <returns>結果コード</returns>
        /// <history>
        /// 2014/11/19：新規作成
        /// </history>
        public int GetFullTextSearchVALID(ref string argIndexLastUpdate, ref int argUpdateRun, CookieContainer argCC)
        {
            // 戻り値初期化
            int resultCode = -1;

            // Declared outside the lambda so the downloaded body can still be parsed after
            // ExecuteWithRetry returns.
            byte[] byteGetContent = null;

            try
            {
                String apiName = "ClientFullTextSearchCheck.page";

                // The request runs as a lambda handed to Utility.ExecuteWithRetry, and any
                // exception it lets through reaches the catch blocks below. Each run of the lambda
                // builds a fresh client with the same settings.
                new Utility().ExecuteWithRetry(() =>
                {
                    using (BackupWao.WebClientEx webClient = new BackupWao.WebClientEx())
                    {
                        webClient.Timeout = 300000; //5分のタイムアウト
                        webClient.Proxy = null;
                        webClient.Encoding = Encoding.UTF8;
                        webClient.cookieContainer = argCC;
                        // ServicePointManager is static, so this callback and the
                        // Expect100Continue flag below apply to every later request in the
                        // process, not just to this client.
                        ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
                        System.Net.ServicePointManager.Expect100Continue = false;
                        // Plain GET of the check page, whose URL BaseWao.getURL builds from the
                        // page name.
                        byteGetContent = webClient.DownloadData(BaseWao.getURL(apiName));

                        Logger.WriteLog("Get FullTextSearch Valid.");
                    }
                });
            }
            // エラー処理
            catch (WebException wex)
            {
                // ProtocolError means the server answered with an HTTP error status, so
                // wex.Response holds a response whose numeric code (e.g. 404) is logged, and the
                // using block disposes it. Other statuses, such as Timeout, have no status code to
                // log.
                if (wex.Status == WebExceptionStatus.ProtocolError)
                {
                    using (HttpWebResponse res = (HttpWebResponse)wex.Response)
                    {
                        Logger.WriteLog("WebException - " + (int)res.StatusCode + ":" + wex.Status.ToString() + ":" + wex.Message, wex);
                    }
                }
                else
                {
                    Logger.WriteLog("WebException - " + wex.Status.ToString() + ":" + wex.Message, wex);
                }

                // Every network failure maps to the same constant, so only the log can tell a
                // timeout apart from an HTTP error.
                return FenreTixConst.FULL_TEXT_SEARCH_OTHER_FAILURE;
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);

                return FenreTixConst.FULL_TEXT_SEARCH_OTHER_FAILURE;
            }

            // The body is decoded before it is split on ',', so an encoded comma inside a value
            // also acts as a separator. Example: return_code=0,updateRun=1 gives resultCode 0 and
            // argUpdateRun 1, and leaves argIndexLastUpdate unchanged.
            String[] list = HttpUtility.UrlDecode(Encoding.UTF8.GetString(byteGetContent)).Split(',');

            foreach (String response in list)
            {
                // Only the first '=' separates name from value, so a=b=c gives name a and value
                // b=c. An entry without '=' makes Substring throw. This loop sits outside the try,
                // so that exception, or a FormatException from int.Parse, reaches the caller
                // instead of becoming FULL_TEXT_SEARCH_OTHER_FAILURE.
                String paramName = response.Substring(0, response.IndexOf("="));
                String paramValue = response.Substring(response.IndexOf("=") + 1);

                Logger.WriteLog(paramName + "=[" + paramValue + "]");

                // Keys match case-sensitively. Unknown keys are only logged, and a repeated key
                // overwrites the value taken earlier.
                if (paramName.Equals("return_code"))
                    resultCode = int.Parse(paramValue);
                if (paramName.Equals("indexLastUpdate"))
                    argIndexLastUpdate = paramValue;
                if (paramName.Equals("updateRun"))
                    argUpdateRun = int.Parse(paramValue);
            }

            // Still -1 when the reply held no return_code entry.
            return resultCode;
        }


        /// <summary>
        /// ファイル検索情報の取得
        /// </summary>
        /// <param name="argIndexLastUpdate">最終更新日</param>
        /// <param name="argCC">Cookie情報</param>
        /// <returns>結果コード</returns>
        /// <history>
        /// 2014/11/25：新規作成
        /// </history>
        public int GetFullTextSearchResult(Common.Argument.ArgumentFullTextSearch argFTS, CookieContainer argCC, ref string argIndexLastUpdate, ref int argUpdateRun, ref String argData, ref String argMsg)
        {
            // 戻り値初期化
            int resultCode = -1;

            byte[] byteGetContent = null;

            try
            {
                String apiName = "ClientFullTextSearchFileSearch.page";

                // Same wrapper and client setup as GetFullTextSearchVALID, but the search uses a
                // longer timeout.
                new Utility().ExecuteWithRetry(() =>
                {
                    using (BackupWao.WebClientEx webClient = new BackupWao.WebClientEx())
                    {
                        webClient.Timeout = 1800000; //30分のタイムアウト
                        webClient.Proxy = null;
                        webClient.Encoding = Encoding.UTF8;
                        webClient.cookieContainer = argCC;
                        ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
                        System.Net.ServicePointManager.Expect100Continue = false;

                        //送信するパラメータを設定する。
                        NameValueCollection nameValueCollection = new NameValueCollection();
                        // All thirteen search fields of argFTS go out as form fields in this
                        // order, with user_name taken from argFTS rather than from a shared
                        // setting.
                        nameValueCollection.Add("user_name", argFTS.userName);
                        nameValueCollection.Add("dbCacheUpdate", argFTS.dbCacheUpdate);
                        nameValueCollection.Add("targetFolder", argFTS.targetFolder);
                        nameValueCollection.Add("subFolder", argFTS.subFolder);
                        nameValueCollection.Add("searchString", argFTS.searchString);
                        nameValueCollection.Add("searchString2", argFTS.searchString2);
                        nameValueCollection.Add("searchString3", argFTS.searchString3);
                        nameValueCollection.Add("searchString4", argFTS.searchString4);
                        nameValueCollection.Add("searchString5", argFTS.searchString5);
                        nameValueCollection.Add("condition", argFTS.condition);
                        nameValueCollection.Add("distinction", argFTS.distinction);
                        nameValueCollection.Add("searchMaximumNumber", argFTS.searchMaximumNumber);
                        nameValueCollection.Add("searchFileName", argFTS.searchFileName);

                        //POSTでアクセスする。
                        byteGetContent = webClient.UploadValues(BaseWao.getURL(apiName), nameValueCollection);

                        Logger.WriteLog("Get FullTextSearch Result.");
                    }
                });
            }
            // エラー処理
            catch (WebException wex)
            {
                if (wex.Status == WebExceptionStatus.ProtocolError)
                {
                    using (HttpWebResponse res = (HttpWebResponse)wex.Response)
                    {
                        Logger.WriteLog("WebException - " + (int)res.StatusCode + ":" + wex.Status.ToString() + ":" + wex.Message, wex);
                    }
                }
                else
                {
                    Logger.WriteLog("WebException - " + wex.Status.ToString() + ":" + wex.Message, wex);
                }

                return FenreTixConst.FULL_TEXT_SEARCH_OTHER_FAILURE;
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);

                return FenreTixConst.FULL_TEXT_SEARCH_OTHER_FAILURE;
            }

            // This reply is split on '|' instead of ',', so file_list and errorMessage values may
            // contain commas. A '|' inside a decoded value would still split it.
            String[] list = HttpUtility.UrlDecode(Encoding.UTF8.GetString(byteGetContent)).Split('|');

            foreach (String response in list)
            {
                String paramName = response.Substring(0, response.IndexOf("="));
                String paramValue = response.Substring(response.IndexOf("=") + 1);

                Logger.WriteLog(paramName + "=[" + paramValue + "]");

                if (paramName.Equals("return_code"))
                    resultCode = int.Parse(paramValue);
                if (paramName.Equals("indexLastUpdate"))
                    argIndexLastUpdate = paramValue;
                if (paramName.Equals("updateRun"))
                    argUpdateRun = int.Parse(paramValue);
                // file_list is handed back as raw text, and its inner format is left to the
                // caller.
                if (paramName.Equals("file_list"))
                    argData = paramValue;
                // The message is cleaned in order: <br/> becomes a newline; braces, brackets,
                // '=null', '.', '@', '=' and ';' are removed ('=null' goes before '=' so it
                // disappears whole); then the regex deletes every ASCII letter and digit. Example:
                // Error{code=12}<br/>検索失敗. becomes a newline followed by 検索失敗. A message written
                // only in ASCII ends up as whitespace or empty.
                if (paramName.Equals("errorMessage"))
                {
                    //フォーマットされた文言にする
                    String fm = paramValue.Replace("<br/>", "\n").Replace("{", "").Replace("}", "").Replace("[", "").Replace("]", "").Replace("=null","").Replace(".", "").Replace("@", "").Replace("=", "").Replace(";", "");
                    //英字/数字/記号 を空文字に置き換えて全ての文字が置き換えられた場合の文言
                    String strChg = System.Text.RegularExpressions.Regex.Replace(fm, "[a-zA-Z0-9]", "");
                    // argMsg is set only when errorMessage is present, so the caller's earlier
                    // value stays otherwise.
                    argMsg = strChg;
                }
            }

            return resultCode;
        }


        /// <summary>
        /// 検索のキャンセル要求
        /// </summary>
        /// <param name="argCC">Cookie情報</param>
        /// <returns>結果コード</returns>
        /// <history>
        /// 2014/12/04：新規作成
        /// </history>
        public int GetFullTextSearchCancel(CookieContainer argCC)
        {
            // 戻り値初期化
            int resultCode = -1;

            byte[] byteGetContent = null;

            try
            {
                String apiName = "ClientFullTextSearchCancel.page";

                // No parameters are sent; only the page URL and the cookies in argCC go with this
                // GET.
                new Utility().ExecuteWithRetry(() =>
                {
                    using (BackupWao.WebClientEx webClient = new BackupWao.WebClientEx())
                    {
                        webClient.Timeout = 300000; //5分のタイムアウト
                        webClient.Proxy = null;
                        webClient.Encoding = Encoding.UTF8;
                        webClient.cookieContainer = argCC;
                        ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
                        System.Net.ServicePointManager.Expect100Continue = false;
                        byteGetContent = webClient.DownloadData(BaseWao.getURL(apiName));

                        Logger.WriteLog("Get FullTextSearch Cancel.");
                    }
                });
            }
            // エラー処理
            catch (WebException wex)
            {
                if (wex.Status == WebExceptionStatus.ProtocolError)
                {
                    using (HttpWebResponse res = (HttpWebResponse)wex.Response)
                    {
                        Logger.WriteLog("WebException - " + (int)res.StatusCode + ":" + wex.Status.ToString() + ":" + wex.Message, wex);
                    }
                }
                else
                {
                    Logger.WriteLog("WebException - " + wex.Status.ToString() + ":" + wex.Message, wex);
                }

                return FenreTixConst.FULL_TEXT_SEARCH_OTHER_FAILURE;
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);

                return FenreTixConst.FULL_TEXT_SEARCH_OTHER_FAILURE;
            }

            // Only return_code is taken from the ',' separated reply, and other keys are logged
            // and dropped. The == used below compares strings by value, the same as Equals in the
            // other methods.
            String[] list = HttpUtility.UrlDecode(Encoding.UTF8.GetString(byteGetContent)).Split(',');

            foreach (String response in list)
            {
                String paramName = response.Substring(0, response.IndexOf("="));
                String paramValue = response.Substring(response.IndexOf("=") + 1);

                Logger.WriteLog(paramName + "=[" + paramValue + "]");

                if (paramName == "return_code")
                {
                    resultCode = int.Parse(paramValue);
                }
            }

            return resultCode;
        }
    }
}
