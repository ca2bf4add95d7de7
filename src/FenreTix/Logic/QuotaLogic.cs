/*
 * Shows one quota warning popup when the given status is non-empty and not "0", and then marks it
 * as shown so that later calls do nothing. It first closes any earlier quota popup found in
 * MainForm.popUpList. It then builds a panel with an icon, a title and a message chosen by the
 * status, and passes the panel to a PopUpForm that is shown and added to that shared list.
 * MainForm.isDispQuotaStatus is shared state that is read first and written last.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using FenreTix.Common;

using FenreTix.Forms;
using FenreTix.Wao;

namespace FenreTix.Logic
{
    class QuotaLogic
    {
        /// <summary>
        /// クォータアラートを表示
        /// </summary>
        /// <param name="status"></param>
        public static void viewQuotaAlert(string status)
        {
            // Once this flag is set below, every later call returns here at once; nothing in this
            // method clears it.
            if (MainForm.isDispQuotaStatus == true) {
                return;
            }
            // Null, empty and "0" all mean no alert, so no popup is built.
            if (!String.IsNullOrEmpty(status) && status != "0")
            {

                // 既存のクォータアラートは閉じる(念のため、開かれてたら閉じる)
                for (int i = 0; MainForm.popUpList.Count > i; i++)
                {
                    // Only the first quota alert found is closed.
                    if (MainForm.popUpList[i].type == PopUpTypeConst.POPUP_TYPE_QUOTA)
                    {
                        MainForm.popUpList[i].Close();
                        break;
                    }
                }

                // The icon sits at the top-left of the panel, the title label goes below it at y
                // 42, and the message starts to its right at x 37.
                PictureBox     picQuotaIcon = new PictureBox();
                picQuotaIcon.BackColor = Color.Transparent;
                picQuotaIcon.Image = Properties.Resources.quota;
                picQuotaIcon.Location = new Point(5, 10);
                picQuotaIcon.Margin = new Padding(0);
                picQuotaIcon.Name = "picQuotaIcon";
                picQuotaIcon.Size = new System.Drawing.Size(32, 32);
                picQuotaIcon.SizeMode = PictureBoxSizeMode.AutoSize;
                picQuotaIcon.TabStop = false;

                Label lblTitle = new Label();
                lblTitle.BackColor = System.Drawing.Color.Transparent;
                lblTitle.ForeColor = System.Drawing.Color.DodgerBlue;
                lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
                lblTitle.Location = new System.Drawing.Point(5, 42);
                lblTitle.Margin = new System.Windows.Forms.Padding(0);
                lblTitle.Name = "lblTitle";
                lblTitle.Padding = new Padding(0);
                lblTitle.Size = new System.Drawing.Size(37, 15);
                lblTitle.Text = "ｸｫｰﾀ";

                Label lblMessage = new Label();
                lblMessage.AutoEllipsis = true;
                lblMessage.BackColor = Color.Transparent;
                lblMessage.ForeColor = Color.FromArgb(93, 93, 93);
                lblMessage.Location = new Point(37, 0);
                lblMessage.Margin = new Padding(0);
                lblMessage.Name = "lblMessage";
                lblMessage.Padding = new Padding(5);
                lblMessage.Size = new Size(286, 58);
                // Only "1" (usage high) and "2" (limit reached) set a message; any other non-zero
                // status still shows the popup, but the label text is never assigned.
                if (status == "1")
                {
                    lblMessage.Text = "共有フォルダの使用量が多くなっています。\n共有フォルダの整理をしてください。";
                }
                else if (status == "2")
                {
                    lblMessage.Text = "共有フォルダの使用量が上限に達しています。\n共有フォルダの整理をしてください。";
                }

                // AutoScroll lets the panel scroll when its child controls extend past its 335x55
                // size.
                Panel pnlMessage = new Panel();
                pnlMessage.AutoScroll = true;
                pnlMessage.BackColor = Color.Transparent;
                pnlMessage.Controls.Add(picQuotaIcon);
                pnlMessage.Controls.Add(lblTitle);
                pnlMessage.Controls.Add(lblMessage);
                pnlMessage.Dock = DockStyle.Fill;
                pnlMessage.Location = new Point(0, 3);
                pnlMessage.Name = "pnlMessage";
                pnlMessage.Size = new Size(335, 55);

                // The flag is set before the form is created. The form is kept in popUpList, where
                // later passes find it by its type.
                MainForm.isDispQuotaStatus = true;
                PopUpForm popUpForm = new PopUpForm(PopUpTypeConst.POPUP_TYPE_QUOTA, pnlMessage, null, null, null, null);
                popUpForm.Show();
                MainForm.popUpList.Add(popUpForm);
            }

        }
    }
}
