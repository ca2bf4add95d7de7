/*
 * Polls for new mail and shows notification popups. popUpNewMail fetches an XML response and loads
 * it into a DataSet. Personal ('p') and shared ('s') rows are handled separately, each only when
 * that popup kind is enabled in settings, and passed to showPopUp. showPopUp first closes any
 * popups of the same type still in MainForm.popUpList, then opens one window per mail up to the
 * configured display count and one summary window for the rest. Every window it opens goes into
 * MainForm.popUpList, which lets the next poll replace them.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing;
using FenreTix.Common;
using FenreTix.Forms;

namespace FenreTix.Logic
{
    class NewMailLogic
    {
        ///<summary>
        ///新着メールチェック+ポップアップ
        ///</summary>
        public static void popUpNewMail()
        {
            // 新着メール確認処理
            string strResponseXML = new Wao.NewMailWao().getNewMail();
            // パラメータチェック
            if (String.IsNullOrEmpty(strResponseXML)) return;
            // XML解析
            StringReader r = new StringReader(strResponseXML);
            // ReadXml infers tables from the element structure of the response. A response that
            // yields no tables ends the check.
            DataSet ds = new DataSet();
            ds.ReadXml(r);
            // XMLチェック
            if (ds.Tables.Count <= 0) return;
            // A response containing a ZenlarioIfError element is treated as an error and shows
            // nothing.
            if (ds.Tables.Contains("ZenlarioIfError")) return;

            // 個人メールポップアップ
            if (Properties.Settings.Default.NewPMailPopUp)
            {
                // Rows are filtered on the mailType column. An empty result makes showPopUp return
                // before it closes any older popups.
                DataRow[] rows = ds.Tables["ZenlarioIfNewMail"].Select("mailType = 'p'");
                showPopUp(PopUpTypeConst.POPUP_TYPE_PMAIL, Properties.Settings.Default.NewPMailDispCount, rows);
            }
            // 共有メールポップアップ
            if (Properties.Settings.Default.NewSMailPopUp)
            {
                DataRow[] rows = ds.Tables["ZenlarioIfNewMail"].Select("mailType = 's'");
                // Shared mail is handled after personal mail, so with both enabled the personal
                // popups open first.
                showPopUp(PopUpTypeConst.POPUP_TYPE_SMAIL, Properties.Settings.Default.NewSMailDispCount, rows);
            }
        }

        /// <summary>
        /// Closes previous popups of mailType, then shows up to dispCount detailed popups from
        /// mailList and one summary popup if more rows remain. mailType doubles as the PopUpForm
        /// type.
        /// </summary>
        private static void showPopUp(int mailType, int dispCount, DataRow[] mailList)
        {
            // 処理対象の存在チェック
            if (mailList.Length == 0) return;

            // 以前の同種メールの通知が表示されていた場合はWindow削除。
            for (int i = 0; MainForm.popUpList.Count > i; i++){
                // Stepping i back makes the loop re-examine the same index after Close. It relies
                // on the closed form leaving popUpList; without the step back, the entry that
                // moved into this slot would be skipped.
                if (MainForm.popUpList[i].type == mailType) {
                    MainForm.popUpList[i].Close();
                    i--;
                }
            }

            // 通知表示
            int count = 0;
            string accountId = "";
            string mailId = "";
            foreach (DataRow row in mailList)
            {
                // count is 1-based and equals the position of the current row, so count <=
                // dispCount selects exactly the first dispCount rows.
                count++;

                // Each row gets its own panel and its own PopUpForm window.
                System.Windows.Forms.Panel pnlNewMail = new System.Windows.Forms.Panel();
                pnlNewMail.AutoScroll = false;
                pnlNewMail.BackColor = System.Drawing.Color.Transparent;
                pnlNewMail.Dock = System.Windows.Forms.DockStyle.Fill;
                pnlNewMail.Location = new System.Drawing.Point(0, 0);
                pnlNewMail.Margin = new System.Windows.Forms.Padding(0);
                pnlNewMail.Name = "pnlNewMail";
                pnlNewMail.Size = new System.Drawing.Size(298, 58);

                // アイコン
                System.Windows.Forms.PictureBox picNewMailIcon = new System.Windows.Forms.PictureBox();
                picNewMailIcon.BackColor = System.Drawing.Color.Transparent;
                picNewMailIcon.Location = new System.Drawing.Point(5, 5);
                picNewMailIcon.Margin = new System.Windows.Forms.Padding(0);
                picNewMailIcon.Name = "picNewMailIcon";
                picNewMailIcon.Size = new System.Drawing.Size(32, 32);
                picNewMailIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
                picNewMailIcon.TabStop = false;

                // 「個人」／「共有」ラベル
                System.Windows.Forms.Label lblTitle = new System.Windows.Forms.Label();
                lblTitle.BackColor = System.Drawing.Color.Transparent;
                lblTitle.ForeColor = System.Drawing.Color.DodgerBlue;
                lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
                lblTitle.Location = new System.Drawing.Point(6, 42);
                lblTitle.Margin = new System.Windows.Forms.Padding(0);
                lblTitle.Name = "lblTitle";
                lblTitle.Padding = new System.Windows.Forms.Padding(0);
                lblTitle.Size = new System.Drawing.Size(32, 15);

                // 通知数が表示件数を超えていなければ表示
                if (count <= dispCount)
                {
                    // The row's account and mail IDs are passed to this row's PopUpForm.
                    accountId = row["accountId"].ToString();
                    mailId = row["mailId"].ToString();
                    // アイコン
                    if (mailType == PopUpTypeConst.POPUP_TYPE_PMAIL){
                        picNewMailIcon.Image = FenreTix.Properties.Resources.new_pmail;
                        lblTitle.Text = "個人";
                    }
                    else{
                        picNewMailIcon.Image = FenreTix.Properties.Resources.new_smail;
                        lblTitle.Text = "共有";
                    }
                    // 送信者
                    System.Windows.Forms.Label lblSender = new System.Windows.Forms.Label();
                    lblSender.AutoSize = true;
                    lblSender.ForeColor = System.Drawing.Color.FromArgb(93, 93, 93);
                    lblSender.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
                    lblSender.Location = new System.Drawing.Point(40, 3);
                    lblSender.Margin = new System.Windows.Forms.Padding(3);
                    lblSender.Name = "lblSender";
                    lblSender.Text = row["sender"].ToString();
                    // 受信日時
                    System.Windows.Forms.Label lblDate = new System.Windows.Forms.Label();
                    lblDate.AutoSize = true;
                    lblDate.ForeColor = System.Drawing.Color.FromArgb(238, 95, 38);
                    lblDate.Location = new System.Drawing.Point(240, 3);
                    lblDate.Name = "lblDate";
                    lblDate.Text = row["receivedDate"].ToString();
                    // 件名
                    System.Windows.Forms.Label lblTitle2 = new System.Windows.Forms.Label();
                    lblTitle2.AutoSize = true;
                    lblTitle2.ForeColor = System.Drawing.Color.FromArgb(93, 93, 93);
                    lblTitle2.Location = new System.Drawing.Point(40, 21);
                    lblTitle2.Margin = new System.Windows.Forms.Padding(3);
                    lblTitle2.Name = "lblTitle";
                    lblTitle2.Text = row["title"].ToString();
                    // 本文先頭
                    System.Windows.Forms.Label lblBody = new System.Windows.Forms.Label();
                    lblBody.AutoSize = true;
                    lblBody.ForeColor = System.Drawing.Color.FromArgb(93, 93, 93);
                    lblBody.Location = new System.Drawing.Point(40, 39);
                    lblBody.Margin = new System.Windows.Forms.Padding(3);
                    lblBody.Name = "lblBody";
                    lblBody.Text = row["body"].ToString();

                    pnlNewMail.Controls.Add(picNewMailIcon);
                    pnlNewMail.Controls.Add(lblTitle);
                    pnlNewMail.Controls.Add(lblBody);
                    pnlNewMail.Controls.Add(lblTitle2);
                    pnlNewMail.Controls.Add(lblDate);
                    pnlNewMail.Controls.Add(lblSender);
                }
                // 件数超過していれば集計表示
                else {
                    // The summary window gets -1 for both IDs because it stands for several mails
                    // rather than one.
                    accountId = "-1";
                    mailId = "-1";

                    // メッセージ
                    System.Windows.Forms.Label lblMessage = new System.Windows.Forms.Label();
                    lblMessage.AutoEllipsis = true;
                    lblMessage.BackColor = System.Drawing.Color.Transparent;
                    lblMessage.ForeColor = System.Drawing.Color.FromArgb(93, 93, 93);
                    lblMessage.Location = new System.Drawing.Point(37, 0);
                    lblMessage.Margin = new System.Windows.Forms.Padding(0);
                    lblMessage.Name = "lblMessage";
                    lblMessage.Padding = new System.Windows.Forms.Padding(5);
                    lblMessage.Size = new System.Drawing.Size(286, 58);
                    // アイコン
                    picNewMailIcon.Image = FenreTix.Properties.Resources.summary;
                    lblTitle.Text = (mailType == PopUpTypeConst.POPUP_TYPE_PMAIL ? "個人" : "共有");
                    // The summary counts the rows beyond the display limit. Example: 5 mails with
                    // dispCount 3 give three detailed windows, then on the fourth row a window
                    // reading 他 2 件. With dispCount 0 the first row already produces a summary of
                    // all 5.
                    lblMessage.Text = "他 " + (mailList.Length - dispCount).ToString() + " 件の" + lblTitle.Text + "新着メール通知があります。";

                    pnlNewMail.Controls.Add(picNewMailIcon);
                    pnlNewMail.Controls.Add(lblTitle);
                    pnlNewMail.Controls.Add(lblMessage);
                }
                
                // 項目設定Panelを生成する
                PopUpForm popUpForm = new PopUpForm(mailType, pnlNewMail, null, accountId, mailId, null);
                popUpForm.Show();
                // 表示中ポップアップ一覧へ追加
                MainForm.popUpList.Add(popUpForm);
                
                // 集計の場合は終了
                if (count > dispCount) break;
            }
        }

    }
}
