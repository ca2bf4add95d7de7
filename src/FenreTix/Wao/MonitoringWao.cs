using System;
using System.Collections.Specialized;
using System.Net;
using FenreTix.Common;
using FenreTix.Constant;
using FenreTix.Forms;
using FenreTix.Dao;

namespace FenreTix.Wao
{
    /// <summary>
    /// ポリシー・デバイス制御の反映結果の通知と、証明書のダウンロード
    /// </summary>
    class MonitoringWao : BaseWao
    {
        /// <summary>
        /// 反映結果をサーバに通知する
        /// </summary>
        /// <param name="strLoginSts">ログイン状態</param>
        /// <param name="policyFlag">ポリシー操作フラグ（1:成功 2:失敗 null:対象外）</param>
        /// <param name="deviceFlag">デバイス操作フラグ（1:成功 2:失敗 null:対象外）</param>
        public void monitoring(string strLoginSts, string policyFlag, string deviceFlag)
        {
            // Failures are logged and swallowed, so the caller gets no sign that the notification
            // was lost.
            try
            {
                // The policy and device IDs come from the saved settings, so the report shows what
                // was last stored locally.
                SettingsEntity settings = SettingsDao.readSettings();
                NameValueCollection p = new NameValueCollection();
                p.Add(FenreTixConst.USER_NAME, MainForm.userName);
                p.Add(FenreTixConst.DEVICE_NAME, RegistryManager.getComputerName());
                p.Add(FenreTixConst.LOGIN_STS, strLoginSts);
                p.Add(FenreTixConst.POLICY_OPERATION_FLAG, policyFlag);
                p.Add(FenreTixConst.POLICY_ID, settings.PolicyID);
                p.Add(FenreTixConst.POLICY_UPDATE_DATE, settings.PolicyUpdateDate);
                p.Add(FenreTixConst.DEVICE_OPERATION_FLAG, deviceFlag);
                p.Add(FenreTixConst.DEVICE_ID, settings.DeviceID);
                p.Add(FenreTixConst.DEVICE_UPDATE_DATE, settings.DeviceUpdateDate);
                post(FenreTixConst.MONITOR, p);
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
            }
        }

        /// <summary>
        /// 証明書をダウンロードする
        /// </summary>
        /// <returns>証明書のバイト列、失敗時はnull</returns>
        public byte[] downloadCertificate(string strName)
        {
            try
            {
                NameValueCollection p = new NameValueCollection();
                p.Add(FenreTixConst.CERTIFICATE_NAME, strName);
                return post(FenreTixConst.CERTIFICATE_DOWNLOAD, p);
            }
            catch (Exception ex)
            {
                // Callers must check for null, because the failure itself is only logged.
                Logger.WriteLog(ex.Message, ex);
                return null;
            }
        }
    }
}
