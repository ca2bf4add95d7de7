/*
 * Renames the current user's device on the server and asks the user to confirm when the new name
 * is already registered. changePcName first posts the change with overlap flag 0. If the server
 * answers PCB_DUP_ENTRY_EXIST, it shows a Yes/No dialog and, on Yes, posts again with flag 1. Each
 * failure shows a message box and returns false, so the method has to run where WinForms dialogs
 * can be shown.
 */
using System;
using System.Net;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Text;
using FenreTix.Common;
using FenreTix.Forms;

namespace FenreTix.Wao
{
    class PcNameWao : BaseWao
    {
        public bool changePcName(String oldPcName, String newPcName)
        {
            // Stays ERROR when the reply holds no return_code, which then fails the OK check at
            // the end.
            int resultCode = (int)ZENLARIO_RET.ERROR;

            byte[] byteGetContent = null;

            try
            {
                byteGetContent = changePcNameWC(oldPcName, newPcName, 0);
            }
            // エラー処理
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);

                MessageBox.Show("サーバへの接続に失敗しました。", "エラー");

                return false;
            }

            // IndexOf finds return_code anywhere in an entry, not only as its key, and the value
            // is everything after the first '='. Unlike the search replies, this body is not
            // URL-decoded.
            foreach (String response in Encoding.UTF8.GetString(byteGetContent).Split(','))
            {
                if (response.IndexOf("return_code") > -1)
                {
                    resultCode = int.Parse(response.Substring(response.IndexOf("=") + 1));
                }
            }

            // ユーザ機器PC名重複エラー
            if (resultCode == (int)ZENLARIO_RET.PCB_DUP_ENTRY_EXIST)
            {
                // Button2 (No) is the default, so pressing Enter cancels the rename.
                DialogResult selectedButton = MessageBox.Show("同一のPC名が既に登録済みです。" + "\n"
                                                + "クライアントバックアップでユーザ名とPC名が一致する組み合わせが複数登録された場合、"
                                                + "実行時に不具合の原因になることがあります。" + "\n"
                                                + "PC名を変更して重複しない設定にすることを推奨します。" + "\n\n"
                                                + "このまま設定してよろしいですか？",
                                                "FenreTix3",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button2);

                // Cleared so that the body parsed below comes from the forced retry after a Yes.
                byteGetContent = null;

                if (selectedButton == DialogResult.Yes)
                {
                    try
                    {
                        byteGetContent = changePcNameWC(oldPcName, newPcName, 1);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteLog(ex.Message, ex);

                        MessageBox.Show("サーバへの接続に失敗しました。", "エラー");

                        return false;
                    }
                }
                else if (selectedButton == DialogResult.No)
                {
                    MessageBox.Show("PC名の変更を中止しました。", "FenreTix3");
                    return false;
                }
            }

            // If no duplicate was reported, this reads the first reply again and gets the same
            // code. After a Yes, it reads the code from the retry.
            foreach (String response in Encoding.UTF8.GetString(byteGetContent).Split(','))
            {
                if (response.IndexOf("return_code") > -1)
                {
                    resultCode = int.Parse(response.Substring(response.IndexOf("=") + 1));
                }
            }

            // 変更のみ失敗する可能性もなくはない
            if (resultCode != (int)ZENLARIO_RET.OK)
            {
                // Any code other than OK counts as failure, including a second
                // PCB_DUP_ENTRY_EXIST.
                MessageBox.Show("PC名の変更が失敗しました。", "FenreTix3");
                return false;
            }

            return true;
        }

        /// <summary>
        /// PC名の情報の変更
        /// </summary>
        /// <returns></returns>
        private byte[] changePcNameWC(String oldPcName, String newPcName, int argOverlapFlg)
        {
            // A plain WebClient with its default timeout and no retry wrapper; exceptions go to
            // changePcName's catch blocks.
            using (WebClient webClient = new WebClient())
            {
                webClient.Proxy = null;

                System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback); // setting for https connection.

                System.Net.ServicePointManager.Expect100Continue = false;  // Web Server control internal condition ( http header Expect:100- continue )


                NameValueCollection nameValueCollection = new NameValueCollection();
                // user_name comes from the static MainForm.userName, so it has to be set before
                // this call. user_pc_overlap_flg is 0 on the first try and 1 once the user accepts
                // a duplicate name.
                nameValueCollection.Add("user_name", MainForm.userName);
                nameValueCollection.Add("old_device_name", oldPcName);
                nameValueCollection.Add("device_name", newPcName);
                nameValueCollection.Add("user_pc_overlap_flg", argOverlapFlg.ToString());

                return webClient.UploadValues(BaseWao.getURL("ClientChangePcName.page"), nameValueCollection);
            }
        }
    }
}
