using System;
using System.Net;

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

            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                request.Timeout = Timeout;
                HttpWebRequest httpRequest = request as HttpWebRequest;
                if (httpRequest != null && cookieContainer != null)
                {
                    httpRequest.CookieContainer = cookieContainer;
                }
                return request;
            }
        }
    }
}
