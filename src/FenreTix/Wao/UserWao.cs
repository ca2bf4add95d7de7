/*
 * Handles the client's account and session requests to the server: auto login, password login,
 * user registration, full-name change, password change, logout and full-name synchronization. Each
 * public method posts a form with WebClient.UploadValues to a page whose address comes from
 * getURL. It decodes the UTF-8 reply and, except for the synchronization calls, splits it on
 * commas into "key=value" fields. The three login-type methods share setReceiveData, which writes
 * server values into MainForm's static fields and hands back the return code with the policy,
 * device and quota strings; on success these are applied through PolicyLogic, DeviceLogic and
 * QuotaLogic, in that order. Login and registration may send a second request after the user
 * accepts a duplicate PC entry.
 */
using System;
using System.Text;
using System.Net;
using System.Windows.Forms;
using FenreTix.Forms;
using FenreTix.Dao;
using FenreTix.Logic;
using FenreTix.Common;
using System.Collections.Specialized;

using System.Web;


namespace FenreTix.Wao
{
    /// <summary>
    /// Uses getURL and OnRemoteCertificateValidationCallback from BaseWao and keeps no instance
    /// state; results go back through return values, out parameters and MainForm's static fields.
    /// </summary>
    class UserWao : BaseWao
    {
        /// <summary>
        /// 自動ログイン.
        /// </summary>
        /// <returns>0:成功　1:ログインするユーザーが登録されていない　-1:失敗</returns>
        public int autoLogin()
        {
            // Starts as ERROR so that a reply without any return_code field counts as a failed
            // login.
            int intRet = (int)ZENLARIO_RET.ERROR;
            byte[] data = null;
            string[] receiveData;
            string strPolicySetting;
            string strDeviceSetting;
            string strQuotaStatus;
            string strDup;

            try
            {
                // Disposing the client at the end of the using block does not undo the
                // ServicePointManager settings below, because they are process-wide and apply to
                // every later request.
                using (WebClient wc = new WebClient())
                {
                    // A null proxy makes WebClient connect directly instead of going through the
                    // system proxy setting.
                    wc.Proxy = null;
                    ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                    // With Expect100Continue off, the POST body is sent at once rather than after
                    // the server answers with HTTP 100 Continue.
                    ServicePointManager.Expect100Continue = false;

                    NameValueCollection p = new NameValueCollection();

                    // Unlike loginWC, this request sends no password and no user_pc_overlap_flg,
                    // and auto_login_flag is fixed at "1".
                    p.Add("user_name", MainForm.userName);
                    p.Add("device_name", RegistryManager.getComputerName());
                    p.Add("auto_login_flag", "1");
                    // The stored policy and device IDs and their update dates go to the server
                    // with every login-type request.
                    SettingsEntity settings = SettingsDao.readSettings();
                    p.Add("policy_id", settings.PolicyID);
                    p.Add("policy_update_date", settings.PolicyUpdateDate);
                    p.Add("device_id", settings.DeviceID);
                    p.Add("device_update_date", settings.DeviceUpdateDate);

                    // UploadValues posts the form URL-encoded and returns the raw response body;
                    // network and HTTP errors come out as exceptions and are caught below.
                    data = wc.UploadValues(getURL("ClientAuth.page"), p);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                MessageBox.Show("サーバへの接続に失敗しました。", "エラー");
                return (int)ZENLARIO_RET.ERROR;
            }
            // The catch block returns early, so data is non-null here. A reply such as
            // "return_code=0,is_admin=true" becomes two fields, each handled by setReceiveData.
            receiveData = Encoding.UTF8.GetString(data).Split(',');
            strPolicySetting = "";
            strDeviceSetting = "";
            strQuotaStatus = "";
            // intRet changes only if a return_code field is present. As a side effect, MainForm's
            // versions, gw_url, user ID and order number are replaced with any values the reply
            // carries.
            setReceiveData(receiveData, ref intRet, ref strPolicySetting, ref strDeviceSetting, ref strQuotaStatus, out strDup);

            // The patch check reads MainForm.clientVersion, which setReceiveData has just
            // overwritten when the reply contains client_version.
            if (intRet == (int)ZENLARIO_RET.OK)
            {
                // isApplyPatch is evaluated first, so the question dialog appears only when it
                // returns true. Answering No skips the patch, but the settings below are still
                // applied.
                if (isApplyPatch(MainForm.clientVersion) && MessageBox.Show("修正パッチが見つかりました。適用します。", "FenreTix3", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    PatchLogic.applyPatch();
                }
                // Each string stays empty when the reply lacks its field, and is then passed on
                // empty.
                PolicyLogic.reflectPolicySetting(strPolicySetting);
                DeviceLogic.reflectDeviceControl(strDeviceSetting);
                QuotaLogic.viewQuotaAlert(strQuotaStatus);
            }
            else if (intRet == (int)ZENLARIO_RET.AUTOLOGIN_NO_ACCOUNT)
            {
                // Return codes other than the three tested here are returned without a message,
                // and the caller decides what to do with them.
                MessageBox.Show("このユーザは登録されていません。", "FenreTix3");
            }
            else if (intRet == (int)ZENLARIO_RET.ERROR)
            {
                MessageBox.Show("ログインに失敗しました。", "FenreTix3");
            }
            return intRet;
        }

        /// <summary>
        /// ログイン.
        /// </summary>
        /// <param name="strPassword">パスワード</param>
        /// <returns>0:成功　1:ユーザーが登録されていない　2:入力したパスワードが正しくない　3:ユーザマスタ利用停止中　4:PC利用停止中　5:readme.txt未確認　-1:失敗　-2:中止　</returns>
        public int login(string strPassword, out string strDupName)
        {
            // Manual login builds its request through loginWC so that the request can be sent
            // again with the overlap flag set.
            int intRet = (int)ZENLARIO_RET.ERROR;
            byte[] data = null;
            string[] receiveData;
            string strPolicySetting;
            string strDeviceSetting;
            string strQuotaStatus;
            strDupName = "";

            try
            {
                //初回
                data = loginWC(strPassword, "0", 0);

            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                MessageBox.Show("サーバへの接続に失敗しました。", "エラー");
                return (int)ZENLARIO_RET.ERROR;
            }

            receiveData = Encoding.UTF8.GetString(data).Split(',');
            strPolicySetting = "";
            strDeviceSetting = "";
            strQuotaStatus = "";
            setReceiveData(receiveData, ref intRet, ref strPolicySetting, ref strDeviceSetting, ref strQuotaStatus, out strDupName);

            // The server reports that this user and PC name combination is already registered. The
            // dialog's default button is No, so pressing Enter cancels the login.
            if (intRet == (int)ZENLARIO_RET.PCB_DUP_ENTRY_EXIST)
            {
                DialogResult result = MessageBox.Show("同一のPC名が既に登録済みです。\nクライアントバックアップでユーザ名とPC名が一致する組み合わせが複数登録された場合、実行時に不具合の原因になることがあります。\nPC名を変更して重複しない設定にすることを推奨します。\n\nこのまま設定してよろしいですか？", "FenreTix3", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                // Cleared before the retry so the first reply is never parsed a second time.
                data = null;

                if (result == DialogResult.Yes)
                {
                    try
                    {
                        // Same request as the first, except user_pc_overlap_flg is 1, which tells
                        // the server the user accepted the duplicate entry.
                        data = loginWC(strPassword, "0", 1);

                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(ex.Message, ex);
                        MessageBox.Show("サーバへの接続に失敗しました。", "エラー");
                        return (int)ZENLARIO_RET.ERROR;
                    }
                }
                else if (result == DialogResult.No)
                {
                    // CANCEL is returned with no message, and no policy, device or quota setting
                    // is applied.
                    return (int)ZENLARIO_RET.CANCEL;
                }

                // The second reply goes through the same reset and parsing as the first, so its
                // return code alone decides the branch below.
                receiveData = Encoding.UTF8.GetString(data).Split(',');
                strPolicySetting = "";
                strDeviceSetting = "";
                strQuotaStatus = "";
                setReceiveData(receiveData, ref intRet, ref strPolicySetting, ref strDeviceSetting, ref strQuotaStatus, out strDupName);
            }

            if (intRet == (int)ZENLARIO_RET.OK)
            {
                if (isApplyPatch(MainForm.clientVersion) && MessageBox.Show("修正パッチが見つかりました。適用します。", "FenreTix3", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    PatchLogic.applyPatch();
                }
                PolicyLogic.reflectPolicySetting(strPolicySetting);
                DeviceLogic.reflectDeviceControl(strDeviceSetting);
                QuotaLogic.viewQuotaAlert(strQuotaStatus);

            }
            else if (intRet == (int)ZENLARIO_RET.AUTOLOGIN_NO_ACCOUNT)
            {
                // This reuses the AUTOLOGIN_NO_ACCOUNT code and message from auto login.
                MessageBox.Show("このユーザは登録されていません。", "FenreTix3");
            }
            else if (intRet == (int)ZENLARIO_RET.ERROR)
            {
                MessageBox.Show("ログインに失敗しました。", "FenreTix3");
            }
            return intRet;
        }

        /// <summary>
        /// ユーザー登録
        /// </summary>
        public int userAdd(string strFullName, string strPassword, bool blnFullNameSynchronized, out string strDupName)
        {
            // Registration follows the same steps as login: first request, optional confirmed
            // retry, then settings applied on success.
            int intRet = (int)ZENLARIO_RET.ERROR;
            byte[] data = null;
            string[] receiveData;
            string strPolicySetting;
            string strDeviceSetting;
            string strQuotaStatus;
            strDupName = "";

            try
            {
                //初回
                data = addUserWC(strFullName, strPassword, blnFullNameSynchronized, 0);
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                MessageBox.Show("サーバへの接続に失敗しました。", "エラー");
                return (int)ZENLARIO_RET.ERROR;
            }

            receiveData = Encoding.UTF8.GetString(data).Split(',');
            strPolicySetting = "";
            strDeviceSetting = "";
            strQuotaStatus = "";
            setReceiveData(receiveData, ref intRet, ref strPolicySetting, ref strDeviceSetting, ref strQuotaStatus, out strDupName);

            // Same duplicate PC confirmation as in login; No returns CANCEL and Yes resends with
            // user_pc_overlap_flg set to 1.
            if (intRet == (int)ZENLARIO_RET.PCB_DUP_ENTRY_EXIST)
            {
                DialogResult result = MessageBox.Show("同一のPC名が既に登録済みです。\nクライアントバックアップでユーザ名とPC名が一致する組み合わせが複数登録された場合、実行時に不具合の原因になることがあります。\nPC名を変更して重複しない設定にすることを推奨します。\n\nこのまま設定してよろしいですか？", "FenreTix3", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                data = null;
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        data = addUserWC(strFullName, strPassword, blnFullNameSynchronized, 1);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(ex.Message, ex);
                        MessageBox.Show("サーバへの接続に失敗しました。", "エラー");
                        return (int)ZENLARIO_RET.ERROR;
                    }
                }
                else if (result == DialogResult.No)
                {
                    return (int)ZENLARIO_RET.CANCEL;
                }

                receiveData = Encoding.UTF8.GetString(data).Split(',');
                strPolicySetting = "";
                strDeviceSetting = "";
                strQuotaStatus = "";
                setReceiveData(receiveData, ref intRet, ref strPolicySetting, ref strDeviceSetting, ref strQuotaStatus, out strDupName);
            }

            // Registering also signs the user in, so on OK the patch check and the settings are
            // applied exactly as after a login.
            if (intRet == (int)ZENLARIO_RET.OK)
            {
                if (isApplyPatch(MainForm.clientVersion) && MessageBox.Show("修正パッチが見つかりました。適用します。", "FenreTix3", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    PatchLogic.applyPatch();
                }
                PolicyLogic.reflectPolicySetting(strPolicySetting);
                DeviceLogic.reflectDeviceControl(strDeviceSetting);
                QuotaLogic.viewQuotaAlert(strQuotaStatus);
            }
            else if (intRet == (int)ZENLARIO_RET.ID_ADD_NORMAL_BUT_LOGIN_NG)
            {
                // This code means the account was created but the login part failed, so nothing is
                // applied and the code goes back to the caller.
                MessageBox.Show("ユーザ登録は成功しましたが、ログインに失敗しました。", "FenreTix3");
            }
            else if (intRet == (int)ZENLARIO_RET.ERROR)
            {
                MessageBox.Show("ユーザ登録に失敗しました。", "FenreTix3");
            }
            return intRet;
        }

        /// <summary>
        /// 認証リクエスト
        /// </summary>
        private byte[] loginWC(string strPassword, string argAutoLoginFlg, int argOverlapFlg)
        {
            // Builds the authentication form used by both attempts in login; exceptions from the
            // request are left to the caller's catch block.
            using (WebClient wc = new WebClient())
            {
                wc.Proxy = null;
                ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                ServicePointManager.Expect100Continue = false;

                System.Collections.Specialized.NameValueCollection p = new NameValueCollection();

                p.Add("user_name", MainForm.userName);
                p.Add("device_name", RegistryManager.getComputerName());
                p.Add("auto_login_flag", argAutoLoginFlg);
                // The password is added only when auto_login_flag is "0". login always passes "0",
                // so from there the password is always sent.
                if (argAutoLoginFlg.Equals("0"))
                {
                    p.Add("password", strPassword);
                }
                SettingsEntity settings = SettingsDao.readSettings();
                p.Add("policy_id", settings.PolicyID);
                p.Add("policy_update_date", settings.PolicyUpdateDate);
                p.Add("device_id", settings.DeviceID);
                p.Add("device_update_date", settings.DeviceUpdateDate);
                // Sent as "0" on the first attempt and as "1" after the user accepts a duplicate
                // PC entry.
                p.Add("user_pc_overlap_flg", argOverlapFlg.ToString());
                return wc.UploadValues(getURL("ClientAuth.page"), p);
            }
        }

        /// <summary>
        /// ユーザー登録のサーバアクセス
        /// </summary>
        private byte[] addUserWC(string strFullName, string strPassword, bool blnFullNameSynchronized, int argOverlapFlg)
        {
            // The registration form carries the full name and password along with the same stored
            // policy and device values as the login form.
            using (WebClient wc = new WebClient())
            {
                wc.Proxy = null;
                ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                ServicePointManager.Expect100Continue = false;

                System.Collections.Specialized.NameValueCollection p = new NameValueCollection();

                p.Add("user_name", MainForm.userName);
                p.Add("full_name", strFullName);
                p.Add("password", strPassword);
                p.Add("device_name", RegistryManager.getComputerName());
                SettingsEntity settings = SettingsDao.readSettings();
                p.Add("policy_id", settings.PolicyID);
                p.Add("policy_update_date", settings.PolicyUpdateDate);
                p.Add("device_id", settings.DeviceID);
                p.Add("device_update_date", settings.DeviceUpdateDate);
                // bool.ToString gives "True" or "False" with a capital first letter, and that is
                // the text the server receives.
                p.Add("full_name_synchronized_flg", blnFullNameSynchronized.ToString());
                p.Add("user_pc_overlap_flg", argOverlapFlg.ToString());

                return wc.UploadValues(getURL("ClientUserAdd.page"), p);
            }
        }

        /// <summary>
        /// Matches each field by substring search, not by exact key, and takes everything after the
        /// first '=' as the value. Because of the else-if chain, a field is handled only by the
        /// first key it contains, so the order of tests matters. Fields that match no key are
        /// ignored, and a key that appears twice keeps its last value.
        /// </summary>
        private void setReceiveData(string[] receiveData, ref int intRet, ref string strPolicySetting, ref string strDeviceSetting, ref string strQuotaStatus, out string strDupName)
        {
            // Reset first, so callers get an empty name when the reply has no duplicated_name
            // field.
            strDupName = "";

            foreach (string s in receiveData)
            {
                if (s.IndexOf("return_code") > -1)
                {
                    // Example: for "return_code=0" the '=' sits at index 11, Substring starts at
                    // 12 and yields "0", and intRet becomes 0.
                    intRet = int.Parse(s.Substring(s.IndexOf("=") + 1));
                }
                else if (s.IndexOf("system_version") > -1)
                {
                    MainForm.systemVersion = s.Substring(s.IndexOf("=") + 1);
                }
                else if (s.IndexOf("client_version") > -1)
                {
                    MainForm.clientVersion = s.Substring(s.IndexOf("=") + 1);
                }
                else if (s.IndexOf("full_name") > -1)
                {
                    // A full name that is already known is kept. The server's value is URL-decoded
                    // as UTF-8 only when MainForm.fullName is null or empty, so "A%20B" becomes "A
                    // B".
                    MainForm.fullName = string.IsNullOrEmpty(MainForm.fullName) ? (System.Web.HttpUtility.UrlDecode(s.Substring(s.IndexOf("=") + 1), System.Text.Encoding.GetEncoding("utf-8"))) : MainForm.fullName;
                }
                else if (s.IndexOf("is_admin") > -1)
                {
                    // bool.Parse accepts "true" or "false" in any letter case and throws
                    // FormatException for other text.
                    MainForm.isZenlarioAdmin = bool.Parse(s.Substring(s.IndexOf("=") + 1));
                }
                else if (s.IndexOf("policy_setting") > -1)
                {
                    strPolicySetting = s.Substring(s.IndexOf("=") + 1);
                }
                else if (s.IndexOf("device_setting") > -1)
                {
                    strDeviceSetting = s.Substring(s.IndexOf("=") + 1);
                }
                else if (s.IndexOf("quota_status") > -1)
                {
                    strQuotaStatus = s.Substring(s.IndexOf("=") + 1);
                }
                else if (s.IndexOf("gw_url") > -1)
                {
                    MainForm.gwUrl = s.Substring(s.IndexOf("=") + 1);
                }
                else if (s.IndexOf("user_id") > -1)
                {
                    MainForm.zenlarioUserId = s.Substring(s.IndexOf("=") + 1);
                }
                else if (s.IndexOf("order_no") > -1)
                {
                    MainForm.orderNo = s.Substring(s.IndexOf("=") + 1);
                }
                else if (s.IndexOf("duplicated_name") > -1)
                {
                    // This value reaches the caller through the out parameter of login or userAdd.
                    strDupName = s.Substring(s.IndexOf("=") + 1);
                }
            }
        }


        /// <summary>
        /// フルネーム変更
        /// </summary>
        public bool changeFullName(string strFullName, bool blnFullNameSynchronized)
        {
            // Only the return code of the reply is read here. Other fields are ignored, and
            // MainForm is not updated with the new full name.
            int intRet = (int)ZENLARIO_RET.ERROR;
            byte[] data = null;

            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Proxy = null;
                    ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                    ServicePointManager.Expect100Continue = false;

                    NameValueCollection p = new NameValueCollection();

                    p.Add("user_name", MainForm.userName);
                    p.Add("full_name", strFullName);
                    p.Add("device_name", RegistryManager.getComputerName());
                    p.Add("full_name_synchronized_flg", blnFullNameSynchronized.ToString());

                    data = wc.UploadValues(getURL("ClientChangeFullName.page"), p);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                MessageBox.Show("サーバへの接続に失敗しました。", "エラー");
                return false;
            }
            // The same comma and '=' parsing as setReceiveData is used here, but only for
            // return_code.
            string[] receiveData = Encoding.UTF8.GetString(data).Split(',');
            foreach (string s in receiveData)
            {
                if (s.IndexOf("return_code") > -1)
                {
                    intRet = int.Parse(s.Substring(s.IndexOf("=") + 1));
                }
            }
            // Any code other than OK gives false after a message, including a reply with no
            // return_code, which leaves intRet at ERROR.
            if (intRet != (int)ZENLARIO_RET.OK)
            {
                MessageBox.Show("フルネームの変更が失敗しました。", "FenreTix3");
                return false;
            }
            return true;
        }


        /// <summary>
        /// パスワード変更
        /// </summary>
        public int changePassword(string strOldPassword, string strNewPassword)
        {
            // The old and new passwords are sent together, and the server's return code is passed
            // back to the caller unchanged.
            int intRet = (int)ZENLARIO_RET.ERROR;
            byte[] data = null;

            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Proxy = null;
                    ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                    ServicePointManager.Expect100Continue = false;

                    NameValueCollection p = new NameValueCollection();

                    p.Add("user_name", MainForm.userName);
                    p.Add("device_name", RegistryManager.getComputerName());
                    p.Add("password", strNewPassword);
                    p.Add("old_password", strOldPassword);

                    data = wc.UploadValues(getURL("ClientChangePassword.page"), p);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                MessageBox.Show("サーバへの接続に失敗しました。", "エラー");
                return (int)ZENLARIO_RET.ERROR;
            }
            string[] receiveData = Encoding.UTF8.GetString(data).Split(',');
            foreach (string s in receiveData)
            {
                if (s.IndexOf("return_code") > -1)
                {
                    intRet = int.Parse(s.Substring(s.IndexOf("=") + 1));
                }
            }
            // Only ERROR shows a message; every other code is returned for the caller to
            // interpret.
            if (intRet == (int)ZENLARIO_RET.ERROR)
            {
                MessageBox.Show("パスワードの変更が失敗しました。", "FenreTix3");
            }
            return intRet;
        }

        /// <summary>
        /// ログアウト.
        /// </summary>
        public int logout()
        {

            // The logout request carries only the user and device names, and its reply is parsed
            // only for return_code.
            int intRet = (int)ZENLARIO_RET.ERROR;
            byte[] data = null;

            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Proxy = null;
                    ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                    ServicePointManager.Expect100Continue = false;

                    NameValueCollection p = new NameValueCollection();

                    p.Add("user_name", MainForm.userName);
                    p.Add("device_name", RegistryManager.getComputerName());

                    data = wc.UploadValues(getURL("ClientLogout.page"), p);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                MessageBox.Show("サーバへの接続に失敗しました。", "エラー");
                return (int)ZENLARIO_RET.ERROR;
            }
            string[] receiveData = Encoding.UTF8.GetString(data).Split(',');
            foreach (string s in receiveData)
            {
                if (s.IndexOf("return_code") > -1)
                {
                    intRet = int.Parse(s.Substring(s.IndexOf("=") + 1));
                }
            }
            // As in changePassword, only ERROR shows a message here.
            if (intRet == (int)ZENLARIO_RET.ERROR)
            {
                MessageBox.Show("ログアウトに失敗しました。", "FenreTix3");
            }
            return intRet;
        }

        /// <summary>
        /// 同期未実施ユーザーリスト取得
        /// </summary>
        public string getUnsynchronizedFullName()
        {
            // Returns the raw reply text, or null when the request fails or the server answers
            // "-1".
            byte[] data = null;

            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Proxy = null;
                    ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                    ServicePointManager.Expect100Continue = false;

                    NameValueCollection p = new NameValueCollection();

                    // Posts an empty form. The reply is used whole and is not split into key=value
                    // fields.
                    data = wc.UploadValues(getURL("ClientFullNameSynchronization.page"), p);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                return null;
            }

            string resultString = System.Text.Encoding.UTF8.GetString(data);

            // A connection failure also returns null, but only logs and shows no message, so the
            // caller sees the same result in both cases.
            if (resultString == "-1")
            {
                return null;
            }
            else
            {
                return resultString;
            }
        }

        /// <summary>
        /// Reports to the same page as getUnsynchronizedFullName, this time with the user list.
        /// Nothing is returned, and a failed request is only logged.
        /// </summary>
        public void fullNameSynchronizationComplete(string strUserList)
        {
            byte[] data = null;

            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Proxy = null;
                    ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                    ServicePointManager.Expect100Continue = false;

                    NameValueCollection p = new NameValueCollection();
                    p.Add("synchronized_full_name_user", strUserList);

                    data = wc.UploadValues(getURL("ClientFullNameSynchronization.page"), p);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
            }

            // data stays null when the request threw, so only a reply that was actually received
            // is written to the log.
            if (data != null)
            {
                Logger.WriteLog("FULL_NAME_SYNCHRONIZATION RESULT:" + System.Text.Encoding.UTF8.GetString(data));
            }
        }

    }
}
