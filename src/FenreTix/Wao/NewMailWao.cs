/*
 * Fetches new personal and shared mail from the server as UTF-8 XML, sending the user name, the
 * computer name and the time of the last successful fetch for each mail kind. Both times are
 * static, so every instance shares one window. They start empty and are advanced together only
 * after a post returns.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using FenreTix.Common;
using FenreTix.Constant;
using FenreTix.Forms;

namespace FenreTix.Wao
{
    /// <summary>
    /// 新着メールの取得
    /// </summary>
    class NewMailWao : BaseWao
    {
        /// <summary>
        /// 前回取得日時（個人メール）
        /// </summary>
        private static string pmailLastGetDate = "";

        /// <summary>
        /// 前回取得日時（共有メール）
        /// </summary>
        private static string smailLastGetDate = "";

        /// <summary>
        /// 前回取得以降の新着メールをXMLで取得する
        /// </summary>
        /// <returns>XML、失敗時はnull</returns>
        public string getNewMail()
        {
            try
            {
                // Taken before the post, so the next window starts at this request's send time,
                // not at the reply. On failure the old times stay, and the next call asks again
                // from them.
                string now = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                NameValueCollection p = new NameValueCollection();
                p.Add(FenreTixConst.USER_NAME, MainForm.userName);
                p.Add(FenreTixConst.DEVICE_NAME, RegistryManager.getComputerName());
                p.Add(FenreTixConst.NEW_PMAIL_LAST_GET_DATE, pmailLastGetDate);
                p.Add(FenreTixConst.NEW_SMAIL_LAST_GET_DATE, smailLastGetDate);
                string xml = Encoding.UTF8.GetString(post(FenreTixConst.GET_NEW_MAIL, p));
                pmailLastGetDate = now;
                smailLastGetDate = now;
                return xml;
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                return null;
            }
        }
    }
}
