/*
 * Fetches the pop-up schedule list as UTF-8 XML for the current user and computer; any failure is
 * logged under a fixed schedule message and returns null.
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
    /// ポップアップスケジュールの取得
    /// </summary>
    class ScheduleWao : BaseWao
    {
        /// <summary>
        /// ポップアップスケジュール一覧をXMLで取得する
        /// </summary>
        /// <returns>XML、失敗時はnull</returns>
        public string getPopUpSchedule()
        {
            try
            {
                NameValueCollection p = new NameValueCollection();
                p.Add(FenreTixConst.USER_NAME, MainForm.userName);
                p.Add(FenreTixConst.DEVICE_NAME, RegistryManager.getComputerName());
                return Encoding.UTF8.GetString(post(FenreTixConst.GET_POPUP_SCHEDULE, p));
            }
            catch (Exception ex)
            {
                // Logs the fixed schedule error text instead of the exception message; the
                // exception itself is still passed to the logger.
                Logger.WriteLog(Constant.MessageConst.ERROR_GET_SCHEDULE, ex);
                return null;
            }
        }
    }
}
