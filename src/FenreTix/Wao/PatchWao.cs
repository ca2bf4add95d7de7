/*
 * Downloads the correction patch as raw bytes by posting the user name, the computer name and the
 * installed client version; any failure is logged, shown to the user in a message box and turned
 * into null.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using FenreTix.Common;
using FenreTix.Constant;
using FenreTix.Forms;

namespace FenreTix.Wao
{
    /// <summary>
    /// 修正パッチのダウンロード
    /// </summary>
    class PatchWao : BaseWao
    {
        /// <summary>
        /// 修正パッチをダウンロードする
        /// </summary>
        /// <returns>修正パッチのバイト列、失敗時はnull</returns>
        public byte[] downloadPatch()
        {
            try
            {
                NameValueCollection p = new NameValueCollection();
                p.Add(FenreTixConst.USER_NAME, MainForm.userName);
                p.Add(FenreTixConst.DEVICE_NAME, RegistryManager.getComputerName());
                p.Add(FenreTixConst.CLIENT_VERSION, RegistryManager.getClientVersion());
                return post(FenreTixConst.PATCH_DOWNLOAD, p);
            }
            catch (Exception ex)
            {
                Logger.WriteLog(ex.Message, ex);
                // The box is modal, so the caller gets null only after it is dismissed.
                MessageBox.Show(Constant.MessageConst.PATCH_DOWNLOAD_FAILED, Constant.MessageConst.ERROR_TITLE);
                return null;
            }
        }
    }
}
