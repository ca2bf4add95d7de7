/*
 * Shows a popup for a new messenger message. popUpNewMessage parses a JSON MessageInfo and fetches
 * the sender's picture through getSenderImage. It then lays out the picture, sender name and
 * message text in one panel for a messenger-type PopUpForm, which is shown and added to
 * MainForm.popUpList. getSenderImage keeps a file cache under the application directory, so an
 * image ID is downloaded only while no file for it exists.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using FenreTix.Common;
using FenreTix.Forms;

namespace FenreTix.Logic
{
    class MessageNotifyLogic
    {
        ///<summary>
        ///送信者イメージ取得
        ///</summary>
        ///<param name="imageId">イメージID</param>
        ///<param name="key">キー</param>
        private static Image getSenderImage(long imageId, string key) {
            // ローカルに画像がなければダウンロードする。
            string filePath = AppDomain.CurrentDomain.BaseDirectory + @"images\";
            // 送信者イメージ格納フォルダがなければ作成
            if (!Directory.Exists(filePath)){
                // The images folder is created under the application base directory so that
                // DownloadFile has somewhere to write.
                Directory.CreateDirectory(filePath);
            }
            // ファイルがなければwebからダウンロード
            if (!System.IO.File.Exists(filePath + @"\" + imageId.ToString())) {
                // Downloads only on a cache miss. The cached file is named by the bare image ID,
                // so a later call with the same ID reuses the stored file whatever key is passed.
                System.Net.WebClient wc = new System.Net.WebClient();
                // The request URL is built from MainForm.gwUrl, the image ID, a fixed 50x50 size
                // and the key.
                string url = MainForm.gwUrl + "ShowImageFromClient.page" + "?id=" + imageId.ToString() + "&w=50&h=50&key=" + key;
                // If the download throws, the exception leaves getSenderImage and popUpNewMessage,
                // so no popup is shown.
                wc.DownloadFile(url, filePath + @"\" + imageId.ToString());
                wc.Dispose();
            }
            // イメージ返却
            return Image.FromFile(filePath + @"\" + imageId.ToString());
        }

        ///<summary>
        ///新着メッセージポップアップ
        ///</summary>
        ///<param name="strNewMessage">通知メッセージ</param>
        public static void popUpNewMessage(string strNewMessage)
        {
            // パラメータチェック
            if (String.IsNullOrEmpty(strNewMessage)) return;

            // The JSON text is turned into UTF-16 bytes, an encoding the DataContract JSON reader
            // detects, and mapped onto MessageInfo. Malformed JSON throws here, before any control
            // is built.
            DataContractJsonSerializer dataContract = new DataContractJsonSerializer(typeof(MessageInfo));
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(strNewMessage));
            MessageInfo messageInfo = (MessageInfo)dataContract.ReadObject(ms);
            // パネル生成
            System.Windows.Forms.PictureBox picSenderIcon = new System.Windows.Forms.PictureBox();
            picSenderIcon.BackColor = System.Drawing.Color.Transparent;
            // With AutoSize set below, the box takes the size of the loaded picture, so a 50x50
            // image overrides the 32x32 size given here.
            picSenderIcon.Image = getSenderImage(messageInfo.imageId,messageInfo.key);
            picSenderIcon.Location = new System.Drawing.Point(4, 6);
            picSenderIcon.Margin = new System.Windows.Forms.Padding(0);
            picSenderIcon.Name = "picSenderIcon";
            picSenderIcon.Size = new System.Drawing.Size(32, 32);
            picSenderIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            picSenderIcon.TabStop = false;

            System.Windows.Forms.Label lblTitle = new System.Windows.Forms.Label();
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblTitle.ForeColor = System.Drawing.Color.DodgerBlue;
            lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(60, 6);
            lblTitle.Margin = new System.Windows.Forms.Padding(0);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new System.Windows.Forms.Padding(0);
            lblTitle.Size = new System.Drawing.Size(250, 15);
            lblTitle.Text = messageInfo.sendUserName;

            System.Windows.Forms.Label lblMessage = new System.Windows.Forms.Label();
            lblMessage.AutoEllipsis = true;
            lblMessage.BackColor = System.Drawing.Color.Transparent;
            lblMessage.ForeColor = System.Drawing.Color.FromArgb(93, 93, 93);
            lblMessage.Location = new System.Drawing.Point(55, 20);
            lblMessage.Margin = new System.Windows.Forms.Padding(0);
            lblMessage.Name = "lblMessage";
            lblMessage.Padding = new System.Windows.Forms.Padding(5);
            lblMessage.Size = new System.Drawing.Size(250, 40);
            lblMessage.Text = messageInfo.message;

            System.Windows.Forms.ToolTip tooltipMessage = new System.Windows.Forms.ToolTip();
            tooltipMessage.InitialDelay = 1500;
            tooltipMessage.ReshowDelay = 1000;
            tooltipMessage.AutoPopDelay = 10000;
            tooltipMessage.ShowAlways = true;
            // The tooltip repeats the full message because the 250x40 label truncates long text
            // with an ellipsis.
            tooltipMessage.SetToolTip(lblMessage, messageInfo.message);

            System.Windows.Forms.Panel pnlMessage = new System.Windows.Forms.Panel();
            pnlMessage.AutoScroll = true;
            pnlMessage.BackColor = System.Drawing.Color.Transparent;
            pnlMessage.Controls.Add(picSenderIcon);
            pnlMessage.Controls.Add(lblTitle);
            pnlMessage.Controls.Add(lblMessage);
            pnlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMessage.Location = new System.Drawing.Point(0, 3);
            pnlMessage.Name = "pnlMessage";
            pnlMessage.Size = new System.Drawing.Size(335, 55);

            MainForm.isDispQuotaStatus = true;
            // Messenger popups pass no account ID, mail ID or folder.
            PopUpForm popUpForm = new PopUpForm(PopUpTypeConst.POPUP_TYPE_MESSENGER, pnlMessage,null,null,null,null);
            popUpForm.Show();
            // Added to the shared list of open popups, like the fax and mail popups.
            MainForm.popUpList.Add(popUpForm);
        }

    }
}
