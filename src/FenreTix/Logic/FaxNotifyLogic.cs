/*
 * Shows a desktop popup announcing newly received faxes. popUpNewFax takes a URL-encoded,
 * pipe-separated list of sender entries and builds a short summary that names at most two senders
 * and the fax folder on the admin PC. The full list goes into a tooltip. The controls are put into
 * one panel and handed to a fax-type PopUpForm, which is shown and registered in
 * MainForm.popUpList alongside the other notification popups.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Drawing;
using FenreTix.Common;
using FenreTix.Forms;

namespace FenreTix.Logic
{
    class FaxNotifyLogic
    {
        ///<summary>
        ///新着FAXポップアップ
        ///</summary>
        ///<param name="strNewFax">FAX情報文字列</param>
        public static void popUpNewFax(string strNewFax)
        {
            // パラメータチェック
            if (String.IsNullOrEmpty(strNewFax)) return;
            
            // FAX情報を配列へ格納
            List<string> listFaxSender = new List<string>();
            // The whole string is URL-decoded as UTF-8 before splitting, so an encoded '|' also
            // acts as a separator. Each piece, including an empty one, counts as one fax in the
            // total.
            strNewFax = HttpUtility.UrlDecode(strNewFax, Encoding.GetEncoding("utf-8"));
            foreach (string strFaxSender in strNewFax.Split('|'))
            {
                listFaxSender.Add(strFaxSender);
            }

            // The save location is the share named fax on the AdminPC host read from the settings,
            // e.g. \\host\fax. It appears in the message text and is also passed to PopUpForm.
            string strFaxFolder = @"\\" + Dao.SettingsDao.readSettings().AdminPC + @"\" + "fax";
            string strMessage = "FAXを " + listFaxSender.Count.ToString() + " 件受信しました。";
            strMessage += "(保存先：" + strFaxFolder + ")" + "\n";
            for (int i = 0; i < listFaxSender.Count; i++)
            {
                // Only the first two senders are listed; on the third pass the remaining count is
                // appended and the loop stops. Example: 5 senders give lines for senders 1 and 2,
                // then その他 3 件. With 2 or fewer senders no trailer is added.
                if (i >= 2)
                {
                    strMessage += "　　．．．その他 " + (listFaxSender.Count - 2).ToString() + " 件";
                    break;
                }
                strMessage += "　" + listFaxSender[i] + "\n";
            }
            // Builds the full list of senders for the tooltip, because the label truncates with an
            // ellipsis. A newline is inserted only once the text is non-empty, so empty leading
            // entries add no blank lines.
            string strFaxSender2 = "";
            for (int i = 0; i < listFaxSender.Count; i++)
            {
                if (!String.IsNullOrEmpty(strFaxSender2)) strFaxSender2 += "\n";
                strFaxSender2 += listFaxSender[i];
            }

            // パネル生成
            System.Windows.Forms.PictureBox picFaxIcon = new System.Windows.Forms.PictureBox();
            picFaxIcon.BackColor = System.Drawing.Color.Transparent;
            picFaxIcon.Image = FenreTix.Properties.Resources.new_fax;
            picFaxIcon.Location = new System.Drawing.Point(5, 5);
            picFaxIcon.Margin = new System.Windows.Forms.Padding(0);
            picFaxIcon.Name = "picFaxIcon";
            picFaxIcon.Size = new System.Drawing.Size(32, 32);
            picFaxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            picFaxIcon.TabStop = false;

            System.Windows.Forms.Label lblTitle = new System.Windows.Forms.Label();
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblTitle.ForeColor = System.Drawing.Color.DodgerBlue;
            lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
            lblTitle.Location = new System.Drawing.Point(6, 42);
            lblTitle.Margin = new System.Windows.Forms.Padding(0);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new System.Windows.Forms.Padding(0);
            lblTitle.Size = new System.Drawing.Size(32, 15);
            lblTitle.Text = "FAX";

            System.Windows.Forms.Label lblMessage = new System.Windows.Forms.Label();
            lblMessage.AutoEllipsis = true;
            lblMessage.BackColor = System.Drawing.Color.Transparent;
            lblMessage.ForeColor = System.Drawing.Color.FromArgb(93, 93, 93);
            lblMessage.Location = new System.Drawing.Point(37, 0);
            lblMessage.Margin = new System.Windows.Forms.Padding(0);
            lblMessage.Name = "lblMessage";
            lblMessage.Padding = new System.Windows.Forms.Padding(5);
            lblMessage.Size = new System.Drawing.Size(286, 58);
            lblMessage.Text = strMessage;

            System.Windows.Forms.ToolTip tooltipMessage = new System.Windows.Forms.ToolTip();
            // The tooltip appears after 1.5 s of hovering and stays 10 s. ShowAlways lets it show
            // even when the popup form is not the active window.
            tooltipMessage.InitialDelay = 1500;
            tooltipMessage.ReshowDelay = 1000;
            tooltipMessage.AutoPopDelay = 10000;
            tooltipMessage.ShowAlways = true;
            tooltipMessage.SetToolTip(lblMessage, strFaxSender2);

            System.Windows.Forms.Panel pnlMessage = new System.Windows.Forms.Panel();
            pnlMessage.AutoScroll = true;
            pnlMessage.BackColor = System.Drawing.Color.Transparent;
            pnlMessage.Controls.Add(picFaxIcon);
            pnlMessage.Controls.Add(lblTitle);
            pnlMessage.Controls.Add(lblMessage);
            pnlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMessage.Location = new System.Drawing.Point(0, 3);
            pnlMessage.Name = "pnlMessage";
            pnlMessage.Size = new System.Drawing.Size(335, 55);

            MainForm.isDispQuotaStatus = true;
            // The folder goes in the last constructor slot. The two slots that mail popups fill
            // with account and mail IDs stay null here.
            PopUpForm popUpForm = new PopUpForm(PopUpTypeConst.POPUP_TYPE_FAX, pnlMessage, null, null, null, strFaxFolder);
            popUpForm.Show();
            // Registering the form puts it in the shared list that NewMailLogic scans by popup
            // type.
            MainForm.popUpList.Add(popUpForm);
        }

    }
}
