using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using FenreTix.Backup;
using FenreTix.Common;
using FenreTix.Constant;
using FenreTix.Dao;
using BackupConst = FenreTix.Constant.BackupConst;
using MessageConst = FenreTix.Constant.MessageConst;

namespace FenreTix.Wao
{
    /// <summary>
    /// クライアントバックアップのサーバアクセス
    /// </summary>
    public class BackupWao : BaseWao
    {
        /// <summary>
        /// タイムアウトとCookieを指定できるWebClient
        /// </summary>
        public class WebClientEx : WebClient
        {
            /// <summary>タイムアウト（ミリ秒）</summary>
            public int Timeout { get; set; } = 100000;

            /// <summary>Cookie</summary>
            public CookieContainer cookieContainer { get; set; }

            /// <summary>
            /// Applies Timeout to every request. The cookie container is attached only for HTTP
            /// requests.
            /// </summary>
            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                request.Timeout = Timeout;
                HttpWebRequest httpRequest = request as HttpWebRequest;
                if (httpRequest != null && cookieContainer != null)
                {
                    // Reusing one container across clients keeps session cookies between requests.
                    httpRequest.CookieContainer = cookieContainer;
                }
                return request;
            }
        }

        /// <summary>
        /// バックアップ設定を取得する
        /// </summary>
        public BackupSetting getBackupSetting(string strUserName)
        {
            NameValueCollection p = new NameValueCollection();
            p.Add(FenreTixConst.USER_NAME, strUserName);
            p.Add(FenreTixConst.DEVICE_NAME, RegistryManager.getComputerName());
            byte[] data;
            try
            {
                data = send(FenreTixConst.GET_BACKUP_SETTING, null, p);
            }
            catch (Exception ex)
            {
                // Any send failure is wrapped with FAILURE status, so callers see one exception
                // type.
                throw new ClientBackupException(MessageConst.ERROR_OCCURRED_RETRIEVITE_BACKUP_SETTINGS, EnumConst.BackupResultStatus.FAILURE, ex);
            }

            // Mailer stays at MAILER_NONE when the server omits that key.
            BackupSetting setting = new BackupSetting();
            setting.Mailer = BackupSetting.MAILER_NONE;
            // The response is comma-separated key=value pairs with URL-encoded values, so
            // "K=x%2Cy" yields the value "x,y". Pairs without '=' and unknown keys are ignored.
            foreach (string s in Encoding.UTF8.GetString(data).Split(','))
            {
                int pos = s.IndexOf("=");
                if (pos < 0) continue;
                string value = HttpUtility.UrlDecode(s.Substring(pos + 1), Encoding.UTF8);
                int number;
                // A failed parse leaves number at 0, so a non-numeric value in a numeric field
                // becomes 0.
                int.TryParse(value, out number);
                // The key is trimmed, but the value is not.
                switch (s.Substring(0, pos).Trim())
                {
                    case FenreTixConst.IS_VALID: setting.ValidFlg = isOn(value); break;
                    case FenreTixConst.TARGET_PATH_1: setting.TargetPath1 = value; break;
                    case FenreTixConst.TARGET_PATH_2: setting.TargetPath2 = value; break;
                    case FenreTixConst.TARGET_PATH_3: setting.TargetPath3 = value; break;
                    case FenreTixConst.TARGET_PATH_4: setting.TargetPath4 = value; break;
                    case FenreTixConst.TARGET_PATH_5: setting.TargetPath5 = value; break;
                    case FenreTixConst.EXTENSION_1: setting.Extension1 = value; break;
                    case FenreTixConst.EXTENSION_2: setting.Extension2 = value; break;
                    case FenreTixConst.EXTENSION_3: setting.Extension3 = value; break;
                    case FenreTixConst.EXTENSION_4: setting.Extension4 = value; break;
                    case FenreTixConst.EXTENSION_5: setting.Extension5 = value; break;
                    // An empty value means no mailer, rather than mailer number 0.
                    case FenreTixConst.MAILER: setting.Mailer = value.Length == 0 ? BackupSetting.MAILER_NONE : number; break;
                    case FenreTixConst.MAILER_PATH: setting.MailerPath = value; break;
                    case FenreTixConst.PERIOD: setting.Period = number; break;
                    case FenreTixConst.WEEK: setting.Week = number; break;
                    case FenreTixConst.DAY: setting.Day = number; break;
                    case FenreTixConst.HOUR: setting.Hour = number; break;
                    case FenreTixConst.MINUTE: setting.Minute = number; break;
                    case FenreTixConst.GENERATION: setting.Generation = number; break;
                    case FenreTixConst.MAXIMUM_CAPACITY: setting.MaximumCapacity = number; break;
                    case FenreTixConst.USE_PASSIVE_FLG: setting.UsePassive = isOn(value); break;
                    case FenreTixConst.BACKUP_EXECUTE_DATE: setting.BackupDate = value; break;
                    case FenreTixConst.FREE_CAPACITY:
                        long free;
                        // Parsed as long because free capacity may exceed the int range.
                        long.TryParse(value, out free);
                        setting.FreeCapacity = free;
                        break;
                }
            }
            return setting;
        }

        /// <summary>
        /// CSVをファイルとしてアップロードする（SoftwareWaoと同じmultipart形式）
        /// </summary>
        public void uploadCsv(string strPage, string strUserName, string strFileName, string strCsv)
        {
            try
            {
                NameValueCollection p = new NameValueCollection();
                p.Add(FenreTixConst.USER_NAME, strUserName);
                p.Add(FenreTixConst.DEVICE_NAME, RegistryManager.getComputerName());
                send(strPage, new[] { strFileName, strCsv }, p);
            }
            catch (Exception ex)
            {
                throw new ClientBackupException(MessageConst.ERROR_OCCURRED_DURING_FLIE_UPLOAD + strFileName, EnumConst.BackupResultStatus.FAILURE, ex);
            }
        }

        /// <summary>
        /// バックアップファイルをFTPで管理サーバに置く
        /// </summary>
        public void uploadFtp(string strFilePath, bool blnUsePassive)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + SettingsDao.readSettings().AdminPC + "/" + Path.GetFileName(strFilePath));
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(BackupConst.FTP_USER_NAME, BackupConst.FTP_PASSWORD);
                request.UsePassive = blnUsePassive;
                request.UseBinary = true;
                // A null proxy makes the connection go directly, ignoring the system proxy.
                request.Proxy = null;
                // The whole file is read into memory before the upload starts.
                byte[] data = File.ReadAllBytes(strFilePath);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                // The upload completes only when the response arrives. Server-side errors surface
                // here as a WebException.
                request.GetResponse().Close();
            }
            catch (Exception ex)
            {
                throw new ClientBackupException(MessageConst.ERROR_OCCURRED_DURING_FLIE_UPLOAD + Path.GetFileName(strFilePath), EnumConst.BackupResultStatus.FAILURE, ex);
            }
        }

        /// <summary>
        /// バックアップ終了を通知する
        /// </summary>
        public void endNotification(string strUserName, string strMode, string strMailerOnly, EnumConst.BackupResultStatus status, string strMessage, string strErrorTrace)
        {
            try
            {
                NameValueCollection p = new NameValueCollection();
                p.Add(FenreTixConst.USER_NAME, strUserName);
                p.Add(FenreTixConst.DEVICE_NAME, RegistryManager.getComputerName());
                p.Add(FenreTixConst.BACKUP_MODE, strMode);
                p.Add(FenreTixConst.BACKUP_MAILER_ONLY, strMailerOnly);
                // The status is sent as its numeric short value.
                p.Add(FenreTixConst.BACKUP_RESULT_STATUS, ((short)status).ToString());
                p.Add(FenreTixConst.BACKUP_RESULT_MESSAGE, strMessage);
                p.Add(FenreTixConst.BACKUP_RESULT_ERRORTRACE, strErrorTrace);
                send(FenreTixConst.BACKUP_END_NOTIFICATION, null, p);
            }
            catch (Exception ex)
            {
                // A failed notification is only logged, so it never aborts the caller's backup
                // flow.
                Logger.WriteLog(MessageConst.ERROR_OCCURRED_UPLOAD_BACKUP_STATUS, ex);
            }
        }

        /// <summary>
        /// 設定のフラグ値（"1" または "true"）をboolにする
        /// </summary>
        private static bool isOn(string value)
        {
            // Only "1" or "true" in any case counts as on. Anything else, including empty, is off.
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// フォームを送る。fileが{ファイル名, 内容}ならmultipartでファイルも送る
        /// </summary>
        private byte[] send(string strPage, string[] file, NameValueCollection p)
        {
            byte[] data = null;
            new Utility().ExecuteWithRetry(() =>
            {
                using (WebClientEx webClient = new WebClientEx())
                {
                    // 300000 ms is five minutes per request, replacing the 100000 ms default.
                    webClient.Timeout = 300000;
                    webClient.Proxy = null;
                    ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                    // The body is sent at once, without waiting for a 100 Continue reply.
                    ServicePointManager.Expect100Continue = false;
                    if (file == null)
                    {
                        data = webClient.UploadValues(getURL(strPage), p);
                        return;
                    }
                    // The boundary is the tick count in digits, and it must not occur in any field
                    // value or in the CSV text.
                    string boundary = Environment.TickCount.ToString();
                    StringBuilder body = new StringBuilder();
                    foreach (string key in p.AllKeys)
                    {
                        // Each form field becomes its own part, and values are written unencoded.
                        body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + p[key] + "\r\n");
                    }
                    // The CSV is sent as the file part "upfile". The whole body is UTF-8 encoded
                    // when uploaded.
                    body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"upfile\"; filename=\"" + file[0] + "\"\r\n"
                        + "Content-Type: application/octet-stream\r\nContent-Transfer-Encoding: binary\r\n\r\n" + file[1] + "\r\n--" + boundary + "--\r\n");
                    // The boundary in this header must match the one written into the body.
                    webClient.Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + boundary;
                    data = webClient.UploadData(getURL(strPage), Encoding.UTF8.GetBytes(body.ToString()));
                }
            });
            return data;
        }
    }
}
